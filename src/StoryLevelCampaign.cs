/*
 * Pairs a campaign image with its story text for display.
 */
using UnityEngine;

[System.Serializable]
public class StoryLevelCampaign
{
    public Sprite imageCampaign;
    public string stringStory;
}
