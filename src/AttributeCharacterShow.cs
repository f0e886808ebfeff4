/// <summary>
/// A hero's values at a level, as the upgrade screen shows them: each level adds a tenth of the
/// base damage and health.
/// </summary>
public class AttributeCharacterShow
{
    public int manaCost;
    public float s1Ranger, s2ranger;
    public float s1Dame, s2Dame, s3dame;
    public float hp;
    public float speed;
    public float countDownSpawn;
    public float countDownUtil;

    public AttributeCharacterShow(ShopDataCharacter hero, int level)
    {
        float rate = 1f + 0.1f * (level - 1);
        manaCost = hero.manaCost;
        s1Ranger = hero.rangeDetectAttackShort;
        s2ranger = hero.rangeDetectAttackLong;
        s1Dame = hero.damageAttackShort * rate;
        s2Dame = hero.damageAttackLong * rate;
        s3dame = hero.damageAttackSpecial * rate;
        hp = hero.health * rate;
        speed = hero.moveSpeed;
        countDownSpawn = hero.timeCountDownSpawn;
        countDownUtil = hero.timeCountDownSkillSpecial;
    }
}
