/*
 * Flies a projectile along an arc from startPos to endPos once Init is called, turning it each
 * frame to face the way it just moved. Progress in incrementor advances by Speed world units per
 * second of horizontal distance, and a sine bump of height is added to the straight-line y. Within
 * 0.2 units of endPos it invokes _onBulletComplete, spawns Bloom there and recycles its game
 * object. OnEnable resets progress and OnDisable resets the transform.
 */
using System;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public delegate void OnComplete();
    public OnComplete _onBulletComplete;
    
    public float height = 3.0f; 
    public float Speed = 1;

    [SerializeField]
    GameObject Bloom;

    public Vector2 endPos;

    private bool startThrow;
    private float incrementor;
    public Vector2 startPos;
    
    Vector3 _oldPos;
    Vector3 newPos,RotatePos;
    
    public void Init(Vector2 StartPos, Vector2 EndPos)
    {
        startPos = StartPos;
        endPos = EndPos;
        startThrow = true;
    }
    
    private void OnEnable()
    {
        incrementor = 0;
    }

    float range()
    {
        return Mathf.Abs(startPos.x - endPos.x);
    }
    
    void Update()
    {
        // Get Position On Update.       
        newPos = transform.position;
        // Set PositionOn Look Setting.
        // Use The Arc Tangent 2 with XY Value to make the Forward Direction Rotate on Z Axis.
        // Convert The Radian Value To Degree.     
        RotatePos.z = Mathf.Atan2(newPos.y- _oldPos.y, newPos.x - _oldPos.x) * Mathf.Rad2Deg;
     
        // Transfrom LookAt Cache Position Value.  
        transform.eulerAngles = RotatePos;
        _oldPos = newPos;

        if (startThrow)
        {
            // Progress is normalized by horizontal distance: with a range of 4 and Speed 2 it
            // gains 0.5 per second and arrives after 2 seconds.
            incrementor += Time.deltaTime * Speed / range();
            Vector2 pos = Vector2.Lerp(startPos, endPos, incrementor);
            // The offset is 0 at both ends and equals height at the midpoint, where sin(0.5 * PI)
            // is 1.
            pos.y += height * Mathf.Sin(Mathf.Clamp01(incrementor) * Mathf.PI);
            transform.position = pos;
       
            if (Vector2.Distance(transform.position, endPos) <= 0.2f)
            {
                startThrow = false;
                if(_onBulletComplete!=null)
                    _onBulletComplete();

                if(Bloom!=null)
                  Bloom.Spawn(transform.position);

                gameObject.Recycle();
            }
        }
    }

    private void OnDisable()
    {
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }
}
