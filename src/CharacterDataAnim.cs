/*
 * A serializable holder for a character's Spine skeleton data asset.
 */
using Spine.Unity;

[System.Serializable]
public class CharacterDataAnim
{
    public SkeletonDataAsset _skeData;
}
