/*
 * A campaign chapter with its id, name, story and levels; its last listed level decides whether
 * the next chapter opens.
 */
using System.Collections.Generic;

[System.Serializable]
public class ChapterCampaign
{
    public int idChaper;
    public string nameChapter;
    public StoryLevelCampaign story = new StoryLevelCampaign();
    public List<LevelCampaign> listLevelsCampaign = new List<LevelCampaign>();
}
