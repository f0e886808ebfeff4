using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby: its data, events and dialogs, the wallet labels, the level-up popup and the video
/// reward, then each screen.
/// </summary>
public static class LobbyScene
{
    public const string Name = "Lobby";

    public static void Build()
    {
        Host.Add<Camera>("Main Camera");
        CardGameScenes.GlobalData();
        DataController data = Host.Add<DataController>("DataController");
        data.shopdataController = LobbyContent.Shop();
        data.dataResource = LobbyContent.Pictures();
        Host.Set(data, "pieceToGetUnit", new[] { 10, 20, 30, 40 });
        Host.Set(data, "baseCoinCostUpgradeSkill", new[] { 100, 200, 300, 400 });
        Host.Add<EventMainMenuManager>("EventMainMenu");
        Host.Add<EventBuildUpManager>("EventBuildUp");
        Transform canvas = Host.Add<Canvas>("Canvas").transform;

        BaseData("Coins", canvas, BaseDataUserID.ID_COIN);
        BaseData("Gems", canvas, BaseDataUserID.ID_GEM);
        BaseData("Stamina", canvas, BaseDataUserID.ID_STAMINA);
        BaseData("Common Keys", canvas, BaseDataUserID.ID_COMMON_KEY);
        BaseData("Mystery Keys", canvas, BaseDataUserID.ID_MYSTERY_KEY);
        Host.Label("Wallet Coins", canvas).gameObject.AddComponent<UIShowInt>().typeData = USER_DATA.USER_DATA_COINS;

        LevelUpShow levelUp = Host.Add<LevelUpShow>("Level Up", canvas);
        GameObject board = Host.Object("board", levelUp.transform);
        Host.Set(levelUp, "board", board);
        Host.Set(levelUp, "txtLevel", Host.Label("Level", board.transform));
        Host.Set(levelUp, "staminaBonus", Host.Label("Stamina Bonus", board.transform));
        Host.Set(levelUp, "parentCharacterShow", Host.Object("Characters", board.transform).transform);
        Host.Set(levelUp, "characterObject", Host.Prefab("Character").AddComponent<Image>());
        Host.Set(levelUp, "skeletonGraphic", Host.Add<Spine.Unity.SkeletonGraphic>("Animation", board.transform));
        Host.Fill(levelUp);

        LobbyVideoRewardButton video = Host.Button("Video Reward", canvas).gameObject.AddComponent<LobbyVideoRewardButton>();
        Host.Fill(video);

        PopUps(canvas);
    }

    private static void BaseData(string name, Transform parent, BaseDataUserID type)
    {
        Host.Label(name, parent).gameObject.AddComponent<UIShowBaseData>().typeData = type;
    }

    private static void PopUps(Transform canvas)
    {
        PopUpManager popUp = Host.Add<PopUpManager>("PopUps", canvas);
        GameObject confirm = Host.Object("Confirm", popUp.transform);
        Host.Set(popUp, "confirmPanel", confirm);
        Host.Set(popUp, "txtConfirmTitle", Host.Label("Title", confirm.transform));
        Host.Set(popUp, "txtConfirmContent", Host.Label("Content", confirm.transform));
        Host.Set(popUp, "btnOk", Host.Button("OK", confirm.transform));
        GameObject ask = Host.Object("Question", popUp.transform);
        Host.Set(popUp, "askPanel", ask);
        Host.Set(popUp, "txtAskTitle", Host.Label("Title", ask.transform));
        Host.Set(popUp, "txtAskContent", Host.Label("Content", ask.transform));
        Host.Set(popUp, "btnYes", Host.Button("Yes", ask.transform));
        Host.Set(popUp, "btnNo", Host.Button("No", ask.transform));
        confirm.SetActive(false);
        ask.SetActive(false);
    }
}
