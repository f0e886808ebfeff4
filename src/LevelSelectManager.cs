/*
 * Runs the level-select book. The zone index is kept through Constant and changed by the arrows
 * and by ZoneOnScene clicks. LoadBook fills the left page with one entry per level, and the right
 * page shows the selected level's reward, stamina cost and coin gain. Each right-page refresh also
 * hands the selected level and zone index to GlobalDataManager, and GoToGamePlay opens the battle
 * scene when current stamina covers the cost.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LevelSelectManager : BaseScene
{
    //===============variable==========================
    public static LevelSelectManager ins;
    private const string keyCurrentZone = "ZoneCurrent";
    private Zones[] _allZones;

    [SerializeField]
    private GameObject Book;

    [SerializeField]
    private RectTransform _LvlPanel;

    [SerializeField]
    private Image _rewardCard;
    [SerializeField]
    private Text _chapterName;
    [SerializeField]
    private Text ExpGain;
    [SerializeField]
    private Text CoinGain;

    [SerializeField]
    private Button LeftMove;
    [SerializeField]
    private Button RightMove;
    [SerializeField]
    private Transform _Highter;



    Zones _currentZone
    {
        get
        {
            return _allZones[currentIndexZone];
        }
    }

    /// <summary>
    /// Stored through Constant rather than in a field, so each read returns the last value written
    /// there.
    /// </summary>
    int currentIndexZone
    {
        get
        {
            return Constant.GetInt(keyCurrentZone);
        }
        set
        {
            Constant.SetInt(keyCurrentZone, value);
        }
    }

    //=============mononbehaviour===============
    private void Awake()
    {
        ins = this;
        _allZones = GlobalDataManager.Instance._normalZone;

        LeftMove.onClick.AddListener(MoveLeft);
        RightMove.onClick.AddListener(MoveRight);
    }

    private void MoveLeft()
    {
        // The arrows are hidden at the first and last zone, so stepping from them stays inside the
        // zone array.
        currentIndexZone--;
        LoadZone(currentIndexZone);
    }

    public int getCurrentZoneIndex()
    {
        return currentIndexZone;
    }

    public int CurrentLevelAtCurrentZone
    {
        get { return _currentZone.currentLvIndex; }
        set { _currentZone.currentLvIndex = value; }
    }

    private void MoveRight()
    {
        currentIndexZone++;
        LoadZone(currentIndexZone);
    }

    public void LoadZone(int index)
    {
        // An index past the last zone is ignored, and the current zone stays as it was.
        if (index >= _allZones.Length)
            return;

        currentIndexZone = index;
        LoadBook();
    }

    public void SetHightLight(Vector3 Position)
    {
        _Highter.position = Position;
    }

    void LoadBook()
    {
        Zones _cuZone = _currentZone;
        _chapterName.text = _cuZone.nameOfZone;

        LeftMove.gameObject.SetActive(currentIndexZone != 0);

        RightMove.gameObject.SetActive(currentIndexZone != _allZones.Length - 1);

        for (int i = 0; i < _LvlPanel.childCount; i++)
        {
            GameObject child = _LvlPanel.GetChild(i).gameObject;
            // Panel children are reused: one per level is filled and shown, and the rest are
            // hidden. Labels are 1-based, so zone index 0, level 2 reads "1 - 3".
            if (i < _cuZone._levels.Length)
            {
                LevelItemList loadItem = child.GetComponent<LevelItemList>();
                loadItem.Init(_cuZone._levels[i].StaminaCost, (currentIndexZone + 1) + " - " + (i + 1), _cuZone.StarOfLvl(i));
                child.SetActive(true);
            }
            else
            {
                child.SetActive(false);
            }
        }
        UpdateRightBook();
        Book.SetActive(true);
    }


    public void SetCurrentLv(int i)
    {
        CurrentLevelAtCurrentZone = i;
        UpdateRightBook();
    }


    void UpdateRightBook()
    {
        Level _level = _currentZone.GetCurrentLv;
        // Publishing here makes any level picked, or any zone loaded, the level for the next
        // battle.
        GlobalDataManager.Instance.GetCurrentLevel = _level;
        GlobalDataManager.Instance.currentZoneIndex = currentIndexZone;
        if (_level._cardReward == null)
        {
            // A level with no card reward clears the image's colour rather than hiding the object.
            _rewardCard.color = Color.clear;
        }
        else
        {
            _rewardCard.sprite = _level._cardReward.PreviewIcon;
            _rewardCard.color = Color.white;
        }
        ExpGain.text = _level.StaminaCost.ToString();
        CoinGain.text = _level.CoinGain.ToString();
    }

    private void Start()
    {
        AnimFirstTime();
    }

    void AnimFirstTime()
    {
        Camera camera = Camera.main;
        float curr = camera.orthographicSize;
        // Starts zoomed out three times and eases back to the original size over 1.4 seconds.
        camera.orthographicSize = curr * 3f;


        camera.DOOrthoSize(curr, 1.4f);
    }

    //===============================function===================

    public void GoToGamePlay()
    {
        // Too little stamina leaves the player on this scene.
        if (_currentZone.GetCurrentLv.StaminaCost > Constant.GetInt(USER_DATA.USER_DATA_CURRENT_STAMINA))
            return;

        SceneManager.LoadScene("GamePlay");
    }

    protected override void OnBaseBack()
    {
        base.OnBaseBack();
        LoadPrevScene();
    }
}
