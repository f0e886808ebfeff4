/*
 * Rotates this object about its z axis in two ways. Dragging the first touch turns it by the
 * horizontal world-space movement, and AddForce starts a spin that slows to a stop, which the L
 * key triggers in a random direction. Update runs the spin every frame before reading touches, and
 * touches over UI end any drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SpinByDrag : MonoBehaviour
{
    private bool isClicked;
    private Vector3 mouseReference;
    private Vector3 mousePosition;
    private Vector3 rotation;
    public float sensittivity;

    #region convert to lib
    private float mouseOffsetX;
    private Camera cam;
    private Touch toucher;

    #endregion

    #region spin

    float deltaTime
    {
        get { return Time.time - startTime; }
    }
    const float MAX_FORCE = 10f;
    const float MAX_TIME_SPIN = 2;
    const float MIN_AMOUNT_SPIN = 0.05f;

    float velocity;
    float startTime;
    public enum Direction
    {
        NONE,
        LEFT,
        RIGHT
    }
    public Direction direction = Direction.NONE;
    float acceleration;

    #endregion



    private void Awake()
    {
        UpdateCam();
        rotation = Vector3.zero;
    }


    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.L))
        {
            // Random.Range with int arguments excludes the upper bound, so this yields 1 or 2,
            // which is LEFT or RIGHT.
            int ramdomIndex = Random.Range(1, 3);
            AddForce((Direction)ramdomIndex, MAX_FORCE);
        }

        ProcessForce();

        if (Input.touchCount == 0) return;
        if(EventSystem.current.IsPointerOverGameObject(0))
        {
            // A touch that reaches UI ends the drag, so a later move starts from a new reference.
            isClicked = false;
            return;
        }


        toucher = Input.GetTouch(0);


        switch (toucher.phase)
        {
            case TouchPhase.Began:
                if (EventSystem.current.IsPointerOverGameObject(0)) return;
                isClicked = true;
                mouseReference = cam.ScreenToWorldPoint(Input.mousePosition);
                break;
            case TouchPhase.Ended:
                isClicked = false;
                break;
            default:
                break;
        }

        MovingFollownMouse();
    }

    /// <summary>
    /// add to object want to spin
    /// </summary>
    /// <param name="direc">left, right, none - random</param>
    /// <param name="forceAmount">amount of force</param>
    void AddForce(Direction direc, float forceAmount)
    {
        if (direc == Direction.NONE) return;

        direction = direc;
        acceleration = forceAmount;
        startTime = Time.time;
    }

    void ProcessForce()
    {
        if (direction == Direction.NONE) return;

        // Velocity falls linearly from MAX_FORCE and is applied as degrees per frame. With
        // acceleration 10 it is 10 at the start and 5 after half a second. The spin stops once
        // velocity drops below 0.05, just under a second in.
        velocity = MAX_FORCE - acceleration * deltaTime;
        transform.Rotate(new Vector3(0, 0, direction == Direction.LEFT ? -velocity : velocity));

        if (velocity < MIN_AMOUNT_SPIN)
        {
            velocity = 0;
            direction = Direction.NONE;
        }else
        {
            return;
        }
    }

    void MovingFollownMouse()
    {
        // Each frame uses only the movement since the last frame, because the reference is updated
        // at the end. Moving 0.2 units right with sensitivity 50 turns the object by -10 degrees.
        if (!isClicked) return;

        mousePosition = cam.ScreenToWorldPoint(toucher.position);
        mouseOffsetX = mousePosition.x - mouseReference.x;
        rotation.z = -mouseOffsetX * sensittivity;
        transform.Rotate(rotation);
        mouseReference = mousePosition;
    }

    public void UpdateCam()
    {
        cam = FindObjectOfType<Camera>();
    }
}
