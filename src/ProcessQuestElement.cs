/*
 * Shows one process-quest row and sends its claim to EventMainMenuManager with the index given in
 * SetData. SetState then switches between the received mark and the claim button, which is
 * clickable only when the step is done.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One process quest row: the current step's progress and rewards, and its claim button; a quest
/// past its last step shows as received.
/// </summary>
public class ProcessQuestElement : MonoBehaviour
{
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Text txtDescription;
    [SerializeField]
    private Text txtReward;
    [SerializeField]
    private Button btnClaim;
    [SerializeField]
    private Text txtClaim;
    [SerializeField]
    private GameObject receivedObj;
    private int index;

    private void Awake()
    {
        btnClaim.onClick.AddListener(OnClickClaim);
    }

    public void SetData(int index, Sprite avatar, string description, ProcessQuestData data)
    {
        this.index = index;
        imgAvatar.sprite = avatar;
        txtDescription.text = description;
        // The reward text is cleared first because the loops append; a step with 100 of one base
        // item and 2 cards reads "x100 x2 ".
        txtReward.text = string.Empty;
        foreach (BaseItemReward reward in data.baseDataGift)
            txtReward.text += string.Format("x{0} ", reward.quantity);
        foreach (ItemReward reward in data.listCardReward)
            txtReward.text += string.Format("x{0} ", reward.quantity);
    }

    public void SetState(bool isReceived, bool isDone, string process)
    {
        receivedObj.SetActive(isReceived);
        btnClaim.gameObject.SetActive(!isReceived);
        btnClaim.interactable = isDone;
        // An unfinished step shows its progress text on the disabled button in place of Claim.
        txtClaim.text = isDone ? "Claim" : process;
    }

    private void OnClickClaim()
    {
        EventMainMenuManager.instance.OnClickCompleteProcessQuest(index);
    }
}
