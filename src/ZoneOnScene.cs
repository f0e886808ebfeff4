/*
 * Makes a zone marker on the rotating level-select globe. At start it turns to face the globe's
 * center. A click spins the globe until this zone points straight up, then loads the zone's page
 * in LevelSelectManager. Its sibling index is its zone index.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;


public class ZoneOnScene : MonoBehaviour
{
    [SerializeField]
    private Transform RotateObject;

    private int index;

    private bool isClicked;

    private void Awake()
    {
        index = transform.GetSiblingIndex();
    }

    private void Start()
    {
        RotateToEarth();

        // The saved zone is rotated into place at start without loading its page, since isClicked
        // is still false.
        if (index != LevelSelectManager.ins.getCurrentZoneIndex())
            return;
        Rotate2Zone();
    }

    private void RotateToEarth()
    {
        Vector3 center = RotateObject.position;
        Vector3 dir = transform.rotation.eulerAngles;
        dir.z = Mathf.Atan2(center.y - transform.position.y, center.x - transform.position.x) * Mathf.Rad2Deg + 90f;

        transform.eulerAngles = dir;
    }
    private void OnMouseUp()
    {
        if (EventSystem.current.IsPointerOverGameObject()) // is the touch on the GUI
        {
            // GUI Action
            return;
        }

        if (isClicked)
            return;

        isClicked = true;
        Rotate2Zone();
    }


    private void Rotate2Zone()
    {
        // Clicking the zone that is already current loads it at once, with no spin.
        if (index == LevelSelectManager.ins.getCurrentZoneIndex() && isClicked)
        {
            LoadZone();
            return;
        }
        Vector3 pos = transform.position - RotateObject.position;
        float angle = 90 - Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;
        RotateObject.DORotate(new Vector3(0, 0, RotateObject.rotation.eulerAngles.z + angle), 0.9f).OnComplete(LoadZone);
    }

    private void LoadZone()
    {
        if (!isClicked)
            return;

        LevelSelectManager.ins.LoadZone(index);
        isClicked = false;
    }
}
