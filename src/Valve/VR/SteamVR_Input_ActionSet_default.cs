/*
 * Gives the default action set one virtual property per action, each forwarding to the matching
 * static property of SteamVR_Actions. Every read therefore goes through that class's GetCopy call
 * on its shared static field, so these properties depend on SteamVR_Actions.PreInitialize having
 * created the actions first.
 */
namespace Valve.VR
{
    using UnityEngine;
    using Valve.VR;
    
    
    //This file is generated. Modifying it manually isn't a good idea
    public class SteamVR_Input_ActionSet_default : SteamVR_ActionSet
    {
        /// <summary>
        /// Forwards to SteamVR_Actions.default_GrabHold on each read; the properties below follow
        /// the same pattern, and because they are virtual a subclass can return a different action.
        /// </summary>
        public virtual SteamVR_Action_Boolean GrabHold
        {
            get { return SteamVR_Actions.default_GrabHold; }
        }
        public virtual SteamVR_Action_Boolean GrabToggle
        {
            get { return SteamVR_Actions.default_GrabToggle; }
        }
        public virtual SteamVR_Action_Boolean TriggerUse
        {
            get { return SteamVR_Actions.default_TriggerUse; }
        }
        public virtual SteamVR_Action_Boolean TouchpadPress
        {
            get { return SteamVR_Actions.default_TouchpadPress; }
        }
        public virtual SteamVR_Action_Boolean TurnLeft
        {
            get { return SteamVR_Actions.default_TurnLeft; }
        }
        public virtual SteamVR_Action_Boolean TurnRight
        {
            get { return SteamVR_Actions.default_TurnRight; }
        }
        public virtual SteamVR_Action_Boolean Menu
        {
            get { return SteamVR_Actions.default_Menu; }
        }
        public virtual SteamVR_Action_Single CurlActionThxSteamVR
        {
            get { return SteamVR_Actions.default_CurlActionThxSteamVR; }
        }
        public virtual SteamVR_Action_Skeleton SkeletonLeftHand
        {
            get { return SteamVR_Actions.default_SkeletonLeftHand; }
        }
        public virtual SteamVR_Action_Skeleton SkeletonRightHand
        {
            get { return SteamVR_Actions.default_SkeletonRightHand; }
        }
        public virtual SteamVR_Action_Pose Pose
        {
            get { return SteamVR_Actions.default_Pose; }
        }
        public virtual SteamVR_Action_Boolean HeadsetOnHead
        {
            get { return SteamVR_Actions.default_HeadsetOnHead; }
        }
        /// <summary>
        /// Haptic is the set's only output action, typed as vibration rather than as an input.
        /// </summary>
        public virtual SteamVR_Action_Vibration Haptic
        {
            get { return SteamVR_Actions.default_Haptic; }
        }
    }
}
