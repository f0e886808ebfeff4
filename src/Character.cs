using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit or tower in battle. It takes its health, damage, speed and reach from its card's values
/// for its level, walks toward the other side once its delay is over, hits the nearest enemy in
/// reach and dies through its behaviour.
/// </summary>
public class Character : BaseCharacter
{
    private static readonly List<Character> fighters = new List<Character>();

    [SerializeField]
    private HealthBar _healthBar;

    private HealthBar _shownBar;
    private CharacterValue _value;
    private int _health;
    private float _delay;
    private float _attackCounter;

    public void InitCharacter(Card card, bool isFacing, float delay, int level)
    {
        namer = card.name;
        _value = card._Value[Mathf.Min(level, card._Value.Count - 1)];
        _health = _value.Health;
        _delay = delay;
        _attackCounter = 0f;
        InitBehavior(card._BehaviorLevel[Mathf.Min(level, card._BehaviorLevel.Count - 1)], isFacing);

        // A tower shows its health on the scene's bar for its side; a unit on its own.
        bool isTower = _CurrentBehavior is Tower;
        _healthBar.gameObject.SetActive(!isTower);
        _shownBar = isTower ? GameManager.instance.GetHealthBar(isFacing) : _healthBar;
        _shownBar.SetColor(isFacing);
        _shownBar.SetHealth(_health, _value.Health);
        fighters.Add(this);
    }

    private void OnDisable()
    {
        fighters.Remove(this);
    }

    private void Update()
    {
        if (_value == null || GameManager.instance.isGameOver)
            return;
        if (_delay > 0f)
        {
            _delay -= Time.deltaTime;
            return;
        }

        Character target = NearestEnemyInReach();
        if (target == null)
        {
            float step = (_IsFacingRight ? _value.Speed : -_value.Speed) * Time.deltaTime;
            transform.position += new Vector3(step, 0f, 0f);
            return;
        }

        _attackCounter -= Time.deltaTime;
        if (_attackCounter > 0f)
            return;
        _attackCounter = _value.AttackRate;
        target.TakeDamage(_value.Damage);
    }

    private Character NearestEnemyInReach()
    {
        Character nearest = null;
        float nearestDistance = _value.AttackRange;
        foreach (Character other in fighters)
        {
            if (other._IsFacingRight == _IsFacingRight)
                continue;
            float distance = Mathf.Abs(other.transform.position.x - transform.position.x);
            if (distance <= nearestDistance)
            {
                nearestDistance = distance;
                nearest = other;
            }
        }
        return nearest;
    }

    public void TakeDamage(int damage)
    {
        if (_health <= 0)
            return;
        _health -= damage;
        _shownBar.SetHealth(Mathf.Max(_health, 0), _value.Health);
        if (_health > 0)
            return;

        fighters.Remove(this);
        _CurrentBehavior.OnDie(_IsFacingRight);
        gameObject.Recycle();
    }
}
