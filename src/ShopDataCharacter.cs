using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DataShopCharacter", fileName = "DataShopCharacter.asset")]
public class ShopDataCharacter : AbstractItemShop
{

  public RaceHero raceHero;


  public RoleCharacter roleHero;


  /// <summary>
  /// Kept as an integer stamp stored with the asset.
  /// </summary>
  public int checkVersion;

  /// <summary>
  /// check is delay or pendding
  /// true ==> pendding
  /// false ==> delay, can skip disable character
  /// </summary>
  public bool isResistance;

  public AttackDamageType shortAttackType;
  public AttackDamageType longAttackType;
  public AttackDamageType specialAttackType;

  [Space(10)]
  public string Story;
  public int baseCoinPowerUp;

  [Header("Skill 1")]
  [Space(10)]
  public float rangeDetectAttackShort = 1.5f; //khoang cach do su trung gian duoi tren doi voi the loai skill tam gon
  public float damageAttackShort = 100f; //Do sat thuong  co ban cua skill 1
  public float delaySpeedS1 = 1f; //Thoi gian nho; con lai cho sung danh

  [Space(10)]
  [Header("Skill 2")]
  public float rangeDetectAttackLong = 5f; //khoang cach tim kiem enemy cho single hoac target
  public float damageAttackLong = 50f; // Damage cua skill bien hinh
  public float delaySpeedS2 = 1f;//do tre giua 2 lan danh

  [Header("Skill 3")]
  [Space(10)]
  public float rangeDetectAttackSpecial = 3f; //phạm vi xuất hiện skill
  public float damageAttackSpecial = 150f; // Damage cua skill duo hinh
  /// <summary>
  /// Seconds between uses of the special skill.
  /// </summary>
  public float timeCountDownSkillSpecial = 3f; //Cooldown cua skill đui hinh
  public float delaySpeedS3 = 1f; //Toc do danh
  public float rangeLimitAttackSky = 1f; //Skill đuôi hình xuất hiện dưới trên 1f

  [Space(10)]
  public float moveSpeed = 1f;

  public int health = 100;

  public int manaCost = 2;

  /// <summary>
  /// Seconds between spawns; spawnNumber characters appear per spawn.
  /// </summary>
  public float timeCountDownSpawn = 2f;

  public int spawnNumber = 1;


  public List<ShopdataComboItem> listComboItem = new List<ShopdataComboItem>();

  /// <summary>
  /// Meele matches the enum member's spelling.
  /// </summary>
  public AttackRangeType attackType = AttackRangeType.MEELE;

  public TypeMoveCharacter typeMoveCharacter = TypeMoveCharacter.GROUND;
  /// <summary>
  /// Which enemy movement type this character can hit, separate from how it moves itself.
  /// </summary>
  public CanAttackTypeCharacter canAttackTypeCharacter = CanAttackTypeCharacter.GROUND;

  [Header("Bonus Active Skill")]
  /// <summary>
  /// Trong đó list[0] Timespawn sẽ là mảng Percent cộng thêm vào
  /// list[1] là tỷ lệ tăng mana khi nhặt coins
  /// list[2] là cooldown skill đuôi hình
  /// list[3] tăng số lượng số lượng  character xuất hiện
  /// </summary>
  public ParameterActiveSkill[] listBonousActiveSkills = new ParameterActiveSkill[4];
}
