using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

[CreateAssetMenu(menuName = "ScriptableObject/Card",fileName = "Card.asset")]
public class Card : ScriptableObject
{
    public int OrderInScene;
    
    public TypeCard _cardType = TypeCard.Character;
    public int numberCharacter = 1;
    [HideIf("IsSpellCard")]
    public List<CharacterValue> _Value;
    [HideIf("IsSpellCard")]
    public CharacterDataAnim _Anim;

    [HideIf("IsSpellCard")]
    public CharacterDataInfor _properties;

    public List<CharacterBehavior> _BehaviorLevel;

    public Rarity _rareType;
    
    public int ManaCost;
    public Sprite PreviewIcon; 
    
    public float CountDownTime = 10;

    public bool DefaultCard;
    [TextArea]
    public string Describsion;

    private string KeyNumberCard;
    private string keyLevel;

    bool IsSpellCard()
    {
        return _cardType == TypeCard.Spell;
    }

    /// <summary>
    /// Owned count and level are stored under keys built from the card's name, so they last across
    /// sessions.
    /// </summary>
    private void OnEnable()
    {
        KeyNumberCard = "numbercard" + name;
        keyLevel = "level" + name;
        
        // A default card gets one copy only while it has neither copies nor levels, so repeated
        // enables do not stack copies and an upgrade that used every copy gets none back.
        if (Constant.GetInOf(KeyNumberCard) == 0 && Constant.GetInOf(keyLevel) == 0 && DefaultCard)
        {
            Constant.AddIntOf(KeyNumberCard,1);
        }
            
    }

    /// <summary>
    /// A card is unlocked once at least one copy is owned or it has been upgraded.
    /// </summary>
    public bool IsUnlocked()
    {
        return numberCard() > 0 || Level() > 0;
    }
    
    public int numberCard()
    {
        return Constant.GetInOf(KeyNumberCard);
    }

    /// <summary>
    /// number may be negative; an upgrade passes minus the copies it consumes.
    /// </summary>
    public void AddCard(int number)
    {
        Constant.AddIntOf(KeyNumberCard,number);
    }

    public void UpgradeLevel()
    {
        Constant.AddIntOf(keyLevel,1);
    }

    public int Level()
    {
        return Constant.GetInOf(keyLevel);
    }

}
