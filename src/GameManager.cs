/*
 * Runs one battle scene. On Start it spawns the player's tower at the spawner and the enemy's
 * tower at its marker, facing left, and SpawnCharacter serves every later spawn. Awake must cache
 * the PrefabManager before any spawn, because GetObj reads it. GameOver raises the event and
 * unlocks the next level when the right-facing side wins. It then fills the result panel after a
 * delay and grants the rewards. PauseGame toggles the time scale and the pause panel, and the back
 * action routes into it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using System;
using Sirenix.OdinInspector;
public class GameManager : BaseScene
{
    /// <summary>
    /// Set in Awake, so it points at whichever GameManager woke last.
    /// </summary>
    public static GameManager instance;
    private PrefabManager _PrefabManager;
    [SerializeField] private Card TowerCard;
    [SerializeField] private Card enemyTowerCard;
    [SerializeField] private GameObject Win, Lose;
    [SerializeField] private GameObject PanelOver;
    [SerializeField] private GameObject PausePanel;
    public bool isGameOver;
    [SerializeField] private UnityEngine.UI.Text CoinGain;
    [SerializeField] private UnityEngine.UI.Text ExpGain;
    [SerializeField] private Transform Spawner;
    [SerializeField] private Transform EnemyTowerPos;
    [SerializeField] private HealthBar LeftHB, RightHB;
    [SerializeField] private Sprite RedHealthColor, BlueHealthColor;
    [SerializeField] Image RewardCard;
    [SerializeField] Text RewardText;
    /// <summary>
    /// True means the right-facing side won, which drives the Win panel and the rewards.
    /// </summary>
    public delegate void OnGameOver(bool IsFacingRight);
    public event OnGameOver _onGameOver;

    public Sprite GetHealthBarColor(bool IsFacingRight)
    {
        return IsFacingRight ? BlueHealthColor : RedHealthColor;
    }

    public HealthBar GetHealthBar(bool isfacingRight)
    {
        // Right-facing units use the left bar and left-facing units the right one.
        return isfacingRight ? LeftHB : RightHB;
    }
    void Start()
    {
        isGameOver = false;
        SpawnCharacter(TowerCard,new Vector3(), changePos:false);
        SpawnCharacter(enemyTowerCard, EnemyTowerPos.position, isfacing:false,changePos:false);
        PausePanel.SetActive(false);
    }

    private void Awake()
    {
        instance = this;
        _PrefabManager = GetComponent<PrefabManager>();

    }

    private bool isPaused = false;


    protected override void OnBaseBack()
    {
        base.OnBaseBack();
        PauseGame();


    }

    public void PauseGame()
    {
        // The flag is inverted after each branch, so a second call restores time scale 1 and hides
        // the panel.
        if (!isPaused)
        {
            Time.timeScale = 0;
            PausePanel.SetActive(true);

        }
        else
        {
            Time.timeScale = 1;
            PausePanel.SetActive(false);
        }

        isPaused = !isPaused;
    }

    

    public void GameOver(bool isFacingRight)
    {

        if (_onGameOver != null)
            _onGameOver(isFacingRight);
        isGameOver = true;
        if (isFacingRight)
        {
            GlobalDataManager.Instance.UnlockNextLevel();
        }
        StartCoroutine(ShowWinLose(isFacingRight));
    }

    
    IEnumerator ShowWinLose(bool isFacingRight)
    {
        // Delays the result panel by 4.5 seconds after GameOver.
        yield return Yielders.Get(4.5f);
        PanelOver.SetActive(true);
        if (isFacingRight)
        {
            Level level = GlobalDataManager.Instance.GetCurrentLevel;
            CoinGain.text = "+" + level.CoinGain;
            // Experience shown and granted equals the level's StaminaCost, and the same amount is
            // then subtracted from current stamina.
            ExpGain.text = "+" + level.StaminaCost;
            Constant.AddInt(USER_DATA.USER_DATA_PLAYER_EXP, level.StaminaCost);
            Constant.AddInt(USER_DATA.USER_DATA_COINS, level.CoinGain);
            Constant.AddInt(USER_DATA.USER_DATA_CURRENT_STAMINA, -level.StaminaCost);
            

            var card = level._cardReward;

            if (card != null)
            {
                // The integer Range excludes its upper bound, so 1 to 3 cards are awarded.
                int randomReward = UnityEngine.Random.Range(1, 4);
                card.AddCard(randomReward);
                RewardCard.sprite = card.PreviewIcon;
                RewardText.text = "x" + randomReward;
                RewardCard.gameObject.SetActive(true);
            }
            else
            {
                RewardCard.gameObject.SetActive(false);
            }

        }

        Win.SetActive(isFacingRight);
        Lose.SetActive(!isFacingRight);

        
    }
    public void Bubble(Vector2 Pos, int number)
    {
    }


    public void SpawnCharacter(Card _character, Vector3 Pos = new Vector3(),bool isfacing = true,bool changePos = true,int Level = 0)
    {
        // A zero position means use the spawner, so nothing spawns at the world origin. The player
        // tower in Start, passed new Vector3(), lands at Spawner.position.
        if (Pos == Vector3.zero)
        {
            Pos = Spawner.position;
        }
        // Spawns numberCharacter copies. Each character gets i * 0.4 as its third argument, so the
        // third one gets 0.8.
        for (int i = 0; i < _character.numberCharacter; i++)
        {
            if (_character._cardType != TypeCard.Spell)
            {
                
                Character NewChar = GetObj("Character").Spawn(Pos).GetComponent<Character>();
                NewChar.InitCharacter(_character, isfacing, i * .4f, Level);
            }
            else
            {
                Spell NewSpell = GetObj("Spell").Spawn(Pos).GetComponent<Spell>();
                // Spells always use the first behavior level and ignore the Level argument.
                NewSpell.InitBehavior(_character._BehaviorLevel[0],isfacing);
            }
        }
    }

    public GameObject GetObj(string name)
    {
        return _PrefabManager.GetObject(name);
    }
}
