using UnityEngine;
using Spine;
using Spine.Unity;
using AnimationState = Spine.AnimationState;

/// <summary>
/// Plays the idle loop on Spine track 0 and one-shot death animations that clear the track once
/// they finish.
/// </summary>
public class PlayAnimRabbit : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;

    [SpineAnimation("daiji")] public string attackAnimation1;
    [SpineAnimation] public string attackAnimation2 = "die1";
    [SpineAnimation] public string attackAnimation3 = "die2";
    [SpineAnimation] public string attackAnimation4 = "die3";

    private AnimationState spineAnimationState;

    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        // Cached in Start, so the Play methods must not be called before this component has
        // started.
        spineAnimationState = skeletonAnimation.state;
        Play_Idle();
    }


    public void Play_Idle()
    {
        spineAnimationState.SetAnimation(0, attackAnimation1, true);
    }
    public void Player_DieBoss()
    {
        // Boss, Qiu and Big deaths all play attackAnimation3; only DianWang plays
        // attackAnimation4.
        spineAnimationState.SetAnimation(0, attackAnimation3, false);
        // The animation does not loop, so Complete fires once it ends and the handler empties
        // track 0, leaving the skeleton on its last pose, and removes itself.
        spineAnimationState.Complete += On_CompleteClick;
    }
  
    public void Player_DieDianWang()
    {
        spineAnimationState.SetAnimation(0, attackAnimation4, false);
        spineAnimationState.Complete += On_CompleteClick;
    }

    public void Player_DieQiu()
    {
        spineAnimationState.SetAnimation(0, attackAnimation3, false);
        spineAnimationState.Complete += On_CompleteClick;
    }
    public void Player_DieBig()
    {
        spineAnimationState.SetAnimation(0, attackAnimation3, false);
        spineAnimationState.Complete += On_CompleteClick;
    }

    private void On_CompleteClick(TrackEntry trackEntry)
    {
        // Runs once, for the death animation that added it; idle then loops on.
        spineAnimationState.Complete -= On_CompleteClick;
        spineAnimationState.ClearTrack(0);
    }
}
