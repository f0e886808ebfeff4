/*
 * Base class for an animated Spine hero preview. Init loads the hero's skeleton and animation
 * table from the shared data resources, shows the graphic, lets subclasses set the draw order, and
 * starts a repeating timer that queues a random looping animation. Passing NONE hides the graphic
 * and stops the timer. The ChangeAnimation overloads queue or instantly set a looping animation,
 * and they do nothing while the graphic is inactive.
 */
using Spine.Unity;
using UnityEngine;

public class CharacterDemoItem : MonoBehaviour
{
    public SkeletonGraphic graphicSpine;

    protected DataAniCharacter dataAnim;

    protected IDHeroes currentID = IDHeroes.NONE;

    public void Init(IDHeroes idHero)
    {
        // Re-initialising with the same hero is skipped so the animation timer keeps running
        // undisturbed; NONE always passes through so the slot gets hidden again.
        if (currentID == idHero && idHero!=IDHeroes.NONE)
            return;

        currentID = idHero;
        if (idHero == IDHeroes.NONE)
        {
            graphicSpine.gameObject.SetActive(false);
            CancelInvoke("ChangeAnimation");
        }
        else
        {
            DataResouce dataResouce = DataController.Instance.dataResource;
            // The hero enum value maps through HASH_ID_HEORES to the index used by both resource
            // lists.
            int hashIDHero = DataConfig.HASH_ID_HEORES[(int)idHero];

            graphicSpine.skeletonDataAsset = dataResouce.listDataSkeletonHero[hashIDHero];
            dataAnim = dataResouce.listAniCharacter[hashIDHero];
            graphicSpine.Initialize(true);

            // Switching the object off and then on forces a fresh enable, even if it was already
            // active.
            graphicSpine.gameObject.SetActive(false);
            graphicSpine.gameObject.SetActive(true);

            SetOrder();
            CancelInvoke("ChangeAnimation");
            // CancelInvoke first keeps timers from stacking. The interval is drawn once per Init,
            // somewhere between 5 and 8 seconds.
            InvokeRepeating("ChangeAnimation", 0f, UnityEngine.Random.Range(5f, 8f));
        }
    }

    /// <summary>
    /// Hook for subclasses, called in Init after the skeleton and dataAnim are set.
    /// </summary>
    protected virtual void SetOrder()
    {
        
    }

    private string RandomAnim
    {
        get
        {
            // Integer Random.Range excludes its upper bound, so the result is 0, 1 or 2, choosing
            // idle, move or run with equal odds.
            int random = Random.Range(0, 3);
            string _nextAnim = "attack";
            switch (random)
            {
                case 0:
                    _nextAnim = dataAnim.idle.ToString();
                    break;
                case 1:
                    _nextAnim = dataAnim.move.ToString();
                    break;
                case 2:
                    _nextAnim = dataAnim.run.ToString();
                    break;
                default:
                    break;
            }
            return _nextAnim;
        }
    }

    protected void ChangeAnimation()
    {
        if (!graphicSpine.gameObject.activeSelf)
            return;
        // AddAnimation queues the new loop behind the current entry with zero delay;
        // ChangeAnimationInstant uses SetAnimation to replace the current entry at once.
        graphicSpine.AnimationState.AddAnimation(0, RandomAnim, true, 0f);
    }

    protected void ChangeAnimation(string animName)
    {
        if (!graphicSpine.gameObject.activeSelf)
            return;
        graphicSpine.AnimationState.AddAnimation(0, animName, true, 0f);
    }

    protected void ChangeAnimationInstant(string animName)
    {
        if (!graphicSpine.gameObject.activeSelf)
            return;
        graphicSpine.AnimationState.SetAnimation(0, animName, true);
    }
}
