/*
 * Displays one combo slot and forwards its upgrade click to the scene's UpgradeController with
 * this slot's index. Callers set the item sprite, applied mark, orb, skill texts and upgrade
 * button separately.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot of a hero's combo: its item, whether it is applied, and the skill it unlocks with its
/// level, price and upgrade button.
/// </summary>
public class SkillGroup : MonoBehaviour
{
    public int index;

    [SerializeField]
    private Image imgItem;
    [SerializeField]
    private GameObject appliedObj;
    [SerializeField]
    private GameObject orbObj;
    [SerializeField]
    private GameObject skillObj;
    [SerializeField]
    private Text txtSkillName;
    [SerializeField]
    private Text txtLevelPrice;
    [SerializeField]
    private Button btnUpgrade;

    public void init()
    {
        // The controller is found and index read when the click happens, not at init, so a later
        // change to index is the one sent.
        btnUpgrade.onClick.AddListener(() => FindObjectOfType<UpgradeController>().OnClickSkillGroup(index));
    }

    public void SetOrbActive(bool isActive)
    {
        orbObj.SetActive(isActive);
    }

    public void SetSkillActive(bool isActive)
    {
        skillObj.SetActive(isActive);
    }

    public void SetItem(ShopdataComboItem item)
    {
        // The sprite comes from DataController by the combo item's id.
        imgItem.sprite = DataController.Instance.GetItemAvatar(item.idItem);
    }

    public void SetData(bool isApplied, int indexApply)
    {
        appliedObj.SetActive(isApplied);
    }

    public void SetDataSkill(string skillName, string levelAndPrice, int coin)
    {
        txtSkillName.text = skillName;
        txtLevelPrice.text = levelAndPrice;
    }

    public void SetBtnUpgradeActive(bool isActive)
    {
        btnUpgrade.gameObject.SetActive(isActive);
    }
}
