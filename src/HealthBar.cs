/*
 * Shows health by scaling a filler sprite's width against the width it had at Awake; GameManager
 * supplies the sprite for each facing side.
 */
using UnityEngine;


public class HealthBar : MonoBehaviour
{
    //=======================variable==========================
    [SerializeField]
    private Transform _filler;


    private float FullScale;

    //======================UnityMethod====================
    void Awake()
    {
        FullScale = _filler.localScale.x;
    }

    public void SetColor(bool isFacing)
    {
        _filler.GetComponent<SpriteRenderer>().sprite = GameManager.instance.GetHealthBarColor(isFacing);
    }

    public void SetHealth(int currentHealth, int maxHealth)
    {
        // Example: 30 of 120 health with a full scale of 2 gives 0.5; multiplying by 1f avoids
        // integer division.
        _filler.localScale = new Vector3(currentHealth * 1f / maxHealth * FullScale, _filler.localScale.y, _filler.localScale.z);
    }
}
