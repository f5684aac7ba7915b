/*
 * Registers one action set at the path /actions/default and thirteen actions under it with
 * SteamVR_Input, and exposes each through a static property. PreInitialize drives the work: it
 * creates the set, lets SteamVR_Input build its set dictionaries, creates each action from its
 * path into a private static field, sorts the actions into SteamVR_Input's arrays by direction and
 * type, then lets SteamVR_Input build its action dictionaries and finish the sets. Every public
 * property returns GetCopy of its private field, so reading one before PreInitialize has run calls
 * GetCopy on a field that is still null.
 */
namespace Valve.VR
{
    using UnityEngine;
    using Valve.VR;
    
    
    //This file is generated. Modifying it manually isn't a good idea
    public class SteamVR_Actions
    {
        /// <summary>
        /// Read by InitializeActionArrays and by SteamVR_Input_ActionSet_default.GrabHold; each
        /// read returns what GetCopy gives for p_default_GrabHold, not the field itself, and the
        /// other action properties below follow the same pattern.
        /// </summary>
        public static SteamVR_Action_Boolean default_GrabHold
        {
            get { return ((SteamVR_Action_Boolean)(p_default_GrabHold.GetCopy<SteamVR_Action_Boolean>())); }
        }
        /// <summary>
        /// Fills SteamVR_Input's lookup arrays through the public properties, so PreInitActions
        /// must already have set every p_ field. One action can sit in several arrays: once in
        /// actions, once by direction and once by value type. For example Haptic is in actions,
        /// actionsOut and actionsVibration, while Pose is in actions, actionsIn and actionsPose.
        /// </summary>
        private static void InitializeActionArrays()
        {
            // All thirteen actions, the inputs and the one output together.
            SteamVR_Input.actions = new SteamVR_Action[] {default_GrabHold, default_GrabToggle, default_TriggerUse, default_TouchpadPress, default_TurnLeft, default_TurnRight, default_Menu, default_CurlActionThxSteamVR, default_SkeletonLeftHand, default_SkeletonRightHand, default_Pose, default_HeadsetOnHead, default_Haptic};
            // Every action except Haptic, the only action created under an out path, giving twelve
            // entries.
            SteamVR_Input.actionsIn = new ISteamVR_Action_In[] {default_GrabHold, default_GrabToggle, default_TriggerUse, default_TouchpadPress, default_TurnLeft, default_TurnRight, default_Menu, default_CurlActionThxSteamVR, default_SkeletonLeftHand, default_SkeletonRightHand, default_Pose, default_HeadsetOnHead};
            SteamVR_Input.actionsOut = new ISteamVR_Action_Out[] {default_Haptic};
            SteamVR_Input.actionsVibration = new SteamVR_Action_Vibration[] {default_Haptic};
            SteamVR_Input.actionsPose = new SteamVR_Action_Pose[] {default_Pose};
            SteamVR_Input.actionsBoolean = new SteamVR_Action_Boolean[] {default_GrabHold, default_GrabToggle, default_TriggerUse, default_TouchpadPress, default_TurnLeft, default_TurnRight, default_Menu, default_HeadsetOnHead};
            SteamVR_Input.actionsSingle = new SteamVR_Action_Single[] {default_CurlActionThxSteamVR};
            // No action in this set has the Vector2 or Vector3 type, so both arrays are empty, not
            // null, and code reading them sees zero entries.
            SteamVR_Input.actionsVector2 = new SteamVR_Action_Vector2[] {};
            SteamVR_Input.actionsVector3 = new SteamVR_Action_Vector3[] {};
            SteamVR_Input.actionsSkeleton = new SteamVR_Action_Skeleton[] {default_SkeletonLeftHand, default_SkeletonRightHand};
            // actionsIn minus Pose and the two skeleton actions: 12 - 3 = 9 entries,
            // CurlActionThxSteamVR included.
            SteamVR_Input.actionsNonPoseNonSkeletonIn = new ISteamVR_Action_In[] {default_GrabHold, default_GrabToggle, default_TriggerUse, default_TouchpadPress, default_TurnLeft, default_TurnRight, default_Menu, default_CurlActionThxSteamVR, default_HeadsetOnHead};
        }
        public static SteamVR_Action_Boolean default_GrabToggle
        {
            get { return ((SteamVR_Action_Boolean)(p_default_GrabToggle.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Boolean default_TriggerUse
        {
            get { return ((SteamVR_Action_Boolean)(p_default_TriggerUse.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Boolean default_TouchpadPress
        {
            get { return ((SteamVR_Action_Boolean)(p_default_TouchpadPress.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Boolean default_TurnLeft
        {
            get { return ((SteamVR_Action_Boolean)(p_default_TurnLeft.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Boolean default_TurnRight
        {
            get { return ((SteamVR_Action_Boolean)(p_default_TurnRight.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Boolean default_Menu
        {
            get { return ((SteamVR_Action_Boolean)(p_default_Menu.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Single default_CurlActionThxSteamVR
        {
            get { return ((SteamVR_Action_Single)(p_default_CurlActionThxSteamVR.GetCopy<SteamVR_Action_Single>())); }
        }
        public static SteamVR_Action_Skeleton default_SkeletonLeftHand
        {
            get { return ((SteamVR_Action_Skeleton)(p_default_SkeletonLeftHand.GetCopy<SteamVR_Action_Skeleton>())); }
        }
        public static SteamVR_Action_Skeleton default_SkeletonRightHand
        {
            get { return ((SteamVR_Action_Skeleton)(p_default_SkeletonRightHand.GetCopy<SteamVR_Action_Skeleton>())); }
        }
        public static SteamVR_Action_Pose default_Pose
        {
            get { return ((SteamVR_Action_Pose)(p_default_Pose.GetCopy<SteamVR_Action_Pose>())); }
        }
        public static SteamVR_Action_Boolean default_HeadsetOnHead
        {
            get { return ((SteamVR_Action_Boolean)(p_default_HeadsetOnHead.GetCopy<SteamVR_Action_Boolean>())); }
        }
        public static SteamVR_Action_Vibration default_Haptic
        {
            get { return ((SteamVR_Action_Vibration)(p_default_Haptic.GetCopy<SteamVR_Action_Vibration>())); }
        }
        /// <summary>
        /// Backing fields set by PreInitActions; each public action property reads one of them.
        /// </summary>
        private static SteamVR_Action_Boolean p_default_GrabHold;
        
        private static SteamVR_Action_Boolean p_default_GrabToggle;
        
        private static SteamVR_Action_Boolean p_default_TriggerUse;
        
        private static SteamVR_Action_Boolean p_default_TouchpadPress;
        
        private static SteamVR_Action_Boolean p_default_TurnLeft;
        
        private static SteamVR_Action_Boolean p_default_TurnRight;
        
        private static SteamVR_Action_Boolean p_default_Menu;
        
        private static SteamVR_Action_Single p_default_CurlActionThxSteamVR;
        
        private static SteamVR_Action_Skeleton p_default_SkeletonLeftHand;
        
        private static SteamVR_Action_Skeleton p_default_SkeletonRightHand;
        
        private static SteamVR_Action_Pose p_default_Pose;
        
        private static SteamVR_Action_Boolean p_default_HeadsetOnHead;
        
        private static SteamVR_Action_Vibration p_default_Haptic;
        
        /// <summary>
        /// Backing field for the action set, set by StartPreInitActionSets before any action field.
        /// </summary>
        private static SteamVR_Input_ActionSet_default p__default;
        
        /// <summary>
        /// Creates each action from its path; every path is the set path /actions/default followed
        /// by in or out and the action name, and Haptic is the only out action.
        /// </summary>
        private static void PreInitActions()
        {
            p_default_GrabHold = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/GrabHold")));
            p_default_GrabToggle = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/GrabToggle")));
            p_default_TriggerUse = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/TriggerUse")));
            p_default_TouchpadPress = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/TouchpadPress")));
            p_default_TurnLeft = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/TurnLeft")));
            p_default_TurnRight = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/TurnRight")));
            p_default_Menu = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/Menu")));
            p_default_CurlActionThxSteamVR = ((SteamVR_Action_Single)(SteamVR_Action.Create<SteamVR_Action_Single>("/actions/default/in/CurlActionThxSteamVR")));
            p_default_SkeletonLeftHand = ((SteamVR_Action_Skeleton)(SteamVR_Action.Create<SteamVR_Action_Skeleton>("/actions/default/in/SkeletonLeftHand")));
            p_default_SkeletonRightHand = ((SteamVR_Action_Skeleton)(SteamVR_Action.Create<SteamVR_Action_Skeleton>("/actions/default/in/SkeletonRightHand")));
            p_default_Pose = ((SteamVR_Action_Pose)(SteamVR_Action.Create<SteamVR_Action_Pose>("/actions/default/in/Pose")));
            p_default_HeadsetOnHead = ((SteamVR_Action_Boolean)(SteamVR_Action.Create<SteamVR_Action_Boolean>("/actions/default/in/HeadsetOnHead")));
            p_default_Haptic = ((SteamVR_Action_Vibration)(SteamVR_Action.Create<SteamVR_Action_Vibration>("/actions/default/out/Haptic")));
        }
        
        /// <summary>
        /// Same GetCopy pattern as the action properties; StartPreInitActionSets reads it to fill
        /// actionSets.
        /// </summary>
        public static SteamVR_Input_ActionSet_default _default
        {
            get { return ((SteamVR_Input_ActionSet_default)(p__default.GetCopy<SteamVR_Input_ActionSet_default>())); }
        }
        
        /// <summary>
        /// Creates the single action set and makes it the only entry of SteamVR_Input.actionSets;
        /// that array is built through the _default property, so p__default must be assigned on the
        /// line before.
        /// </summary>
        private static void StartPreInitActionSets()
        {
            p__default = ((SteamVR_Input_ActionSet_default)(SteamVR_ActionSet.Create<SteamVR_Input_ActionSet_default>("/actions/default")));
            SteamVR_Input.actionSets = new SteamVR_ActionSet[] {_default};
        }
        
        /// <summary>
        /// Setup entry point; the order matters because each step reads state an earlier step
        /// wrote.
        /// </summary>
        public static void PreInitialize()
        {
            StartPreInitActionSets();
            // Runs after actionSets is assigned, so it sees the one set just registered.
            SteamVR_Input.PreinitializeActionSetDictionaries();
            // Actions are created only after the set exists and its dictionaries are prepared.
            PreInitActions();
            // Must follow PreInitActions, since the arrays are filled through properties that read
            // the p_ fields.
            InitializeActionArrays();
            // Called once every action array is assigned; finishing the sets comes last.
            SteamVR_Input.PreinitializeActionDictionaries();
            SteamVR_Input.PreinitializeFinishActionSets();
        }
    }
}
