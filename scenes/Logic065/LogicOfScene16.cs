/*
 * Sets up and runs a scene in which twelve objects form six pairs, and using either object of a
 * pair hides or shows a group of six objects (5, 10, 26, 14, 18 and 22), which are the first
 * objects of those pairs. PrepareScene fills list with that group and deactivates the second
 * object of each pair. Events binds an OnObjectUsed handler to all twelve objects. Each handler
 * toggles its pair's objects and then waits for HideGroupObjects or ShowGroupObjects to finish.
 * Those two coroutines share list and v_1: they draw six random members from list into v_1, act on
 * each one, and then refill list with the same six objects.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;
using Varwin.Public;
using Object = UnityEngine.Object;

namespace Varwin
{
    public class LogicOfScene16:SceneLogic
    {
        /// <summary>
        /// Group the two group coroutines draw from. PrepareScene sets it to objects 5, 10, 26, 14,
        /// 18 and 22, and both group coroutines reset it to the same six at their end.
        /// </summary>
        private LogicVariable list;
        /// <summary>
        /// Scratch slot holding the object most recently drawn from list, read straight back for
        /// the Activate or Deactivate call.
        /// </summary>
        private LogicVariable v_1;

        /// <summary>
        /// Deactivates six random draws from list, then restores list. All of the work runs before
        /// the single yield, so the hiding is done in the same frame the calling handler starts it.
        /// </summary>
        private IEnumerator HideGroupObjects()
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"1f1a8e53-2d89-4381-a449-4265f5edc751");
__logger.Log(@"aa06731b-1a68-4e20-a99b-c696ab42b389");
// The count of six matches the six entries placed in list.
for (int i = 0; i < (6); i++) {
__logger.Log(@"4e0b50d0-6ab5-4ef8-96c7-f492e69e5642");
            // The draw is stored in v_1 before use, so after the loop v_1 still holds the last
            // object drawn.
            v_1.Value = VList.GetRandomItem(list.Value, true);
__logger.Log(@"eadc650e-4eea-4a8c-9e9f-d54335fbf79d");
v_1.Value.Deactivate();
}
__logger.Log(@"5e93d4c3-fb95-4f0f-8eba-ef1c78d088dd");
            // Rebuilding list after the loop gives the next call the full group again, whatever
            // the draws left in it.
            list.Value = new List<object>()
{
Collection.Get(5),
Collection.Get(10),
Collection.Get(26),
Collection.Get(14),
Collection.Get(18),
Collection.Get(22),

};
            // The log scope is closed before the yield, so it does not stay open across a frame.
            BlocklyLogger.ExitScope(__logger);
            // This single yield ends the coroutine on its next resume, which is what a caller's
            // yield return StartCoroutine waits for.
            yield return null;
        }
        /// <summary>
        /// Counterpart of HideGroupObjects used by the partner handlers (4, 5, 6, 10, 11 and 12) to
        /// bring group objects back.
        /// </summary>
        private IEnumerator ShowGroupObjects()
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"984eb74b-239d-4e7f-bc93-8aa3cf258f60");
__logger.Log(@"e8552cf6-ec9a-4e20-a817-ea7a134fc0e5");
for (int i = 0; i < (6); i++) {
__logger.Log(@"98683618-a8bc-42e3-bb81-8d46bf1ccf47");
            // This is the same random pick as in HideGroupObjects, but the chosen object is shown
            // instead of hidden.
            v_1.Value = VList.GetRandomItem(list.Value, true);
__logger.Log(@"381a1eef-08e5-481a-852f-9758346fff15");
v_1.Value.Activate();
}
__logger.Log(@"29ca428a-d489-4f62-b65c-7c43ecf9e75b");
            // This must stay identical to the list in HideGroupObjects and PrepareScene, because
            // any handler may run next and relies on the group being complete.
            list.Value = new List<object>()
{
Collection.Get(5),
Collection.Get(10),
Collection.Get(26),
Collection.Get(14),
Collection.Get(18),
Collection.Get(22),

};
            BlocklyLogger.ExitScope(__logger);
            yield return null;
        }

        /// <summary>
        /// Runs the setup block in a nested coroutine, waits on a counter until that coroutine has
        /// finished, and then yields true as its last value.
        /// </summary>
        protected override IEnumerator PrepareScene()
        {
            // Number of setup coroutines still running; the wait loop below ends only when it is
            // back to zero.
            int __runningCoroutinesCounter = 0;

            IEnumerator __coroutine()
            {
                IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"00000000-0000-0000-0000-000000000000");
__logger.Log(@"f9be11dd-0102-462e-9105-b32d8e29ee08");
__logger.Log(@"00000000-0000-0000-0000-000000000000");
                // The group must be set before any handler runs, because HideGroupObjects and
                // ShowGroupObjects read list.Value straight away.
                list.Value = new List<object>()
{
Collection.Get(5),
Collection.Get(10),
Collection.Get(26),
Collection.Get(14),
Collection.Get(18),
Collection.Get(22),

};
__logger.Log(@"fc90ed51-ce0f-40cb-8b8b-35d02c25b0d4");
// Hides the second object of every pair (16, 20, 24, 12, 7 and 28). Each pair then starts in the
// state its first-object handler expects, with the partner hidden until the first object is used.
Collection.Get(16).Deactivate();
__logger.Log(@"ccefb382-56ea-4bf5-ae43-9534e8c75f9f");
Collection.Get(20).Deactivate();
__logger.Log(@"9bced293-d270-4a5f-8acf-f90e3b3448f9");
Collection.Get(24).Deactivate();
__logger.Log(@"f1a4d9a7-dee8-45a9-bc69-4b7c2e3b13c1");
Collection.Get(12).Deactivate();
__logger.Log(@"863ef024-19da-4521-a93a-f62e33e4908a");
Collection.Get(7).Deactivate();
__logger.Log(@"df5f06b4-ab7f-4ff4-8a2d-8b279f3e5b8a");
Collection.Get(28).Deactivate();
                BlocklyLogger.ExitScope(__logger);
                // The decrement comes after all setup steps, so the outer wait cannot end before
                // the scene is prepared.
                __runningCoroutinesCounter--;
                yield return null;
            }

            // Incrementing before StartCoroutine matters. Unity runs a started coroutine up to its
            // first yield inside StartCoroutine, so here the counter goes 0 to 1, the body runs
            // and brings it back to 0, and the loop below is skipped. If the increment came after
            // the call, the counter would stay at 1 and the loop would never end.
            __runningCoroutinesCounter++;
            StartCoroutine(__coroutine());

            // Yields one frame per check while any setup coroutine is still counted as running.
            while (__runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            yield return true;
        }

        /// <summary>
        /// No logic here depends on the platform mode, so this override and the desktop one are
        /// empty.
        /// </summary>
        protected override void OnPlatformModeChangedToVr()
        {
            
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
            
        }

        protected override void Setup()
        {
            // Both change handlers below only yield true, so changes to list and v_1 lead to no
            // further logic in this class.
            list.ValueChanged += OnValueChanged__list;
v_1.ValueChanged += OnValueChanged__v_1;
        }

        private IEnumerator OnValueChanged__list(object oldValue, object newValue)
        {
            
            yield return true;
        }

        private IEnumerator OnValueChanged__v_1(object oldValue, object newValue)
        {
            
            yield return true;
        }

        /// <summary>
        /// The twelve objects form six pairs. Using the first object of a pair shows its partner
        /// and a second item, hides an indicator, and calls HideGroupObjects. Using the partner
        /// undoes this and calls ShowGroupObjects. The pairs are 5/7, 22/24, 10/12, 26/28, 18/20
        /// and 14/16.
        /// </summary>
        protected override void Events()
        {
            // Each call links one object's OnObjectUsed event to a handler method named by a
            // string. Renaming a handler method therefore also needs the matching string changed
            // here.
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"ec4b3ed9-87c1-419d-978e-c257af2a2ceb");
__logger.Log(@"8541bba6-4a36-438e-9a6c-da3f5c62e168");
// Handlers 1, 2, 3, 7, 8 and 9 are bound to the group objects and hide the group. Handlers 4, 5,
// 6, 10, 11 and 12 are bound to their partners and show it.
LogicUtils.AddEventHandler(this, Collection.Get(5).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
__logger.Log(@"d2926c25-84c9-449f-a358-e4ba74877fc2");
LogicUtils.AddEventHandler(this, Collection.Get(22).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
__logger.Log(@"c01d43b8-8705-464c-9628-5f4f3803b8f4");
LogicUtils.AddEventHandler(this, Collection.Get(10).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
__logger.Log(@"bc7609de-0679-46c3-a395-490772898523");
LogicUtils.AddEventHandler(this, Collection.Get(24).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");
__logger.Log(@"4e27e835-ca94-4212-ba7e-37ace283f0c0");
LogicUtils.AddEventHandler(this, Collection.Get(12).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");
__logger.Log(@"f8f6f8e6-1a01-4c9e-bac7-de0f9ab562a2");
LogicUtils.AddEventHandler(this, Collection.Get(7).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");
__logger.Log(@"4d0aa189-ebb1-40e7-978c-8049ed734635");
LogicUtils.AddEventHandler(this, Collection.Get(26).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");
__logger.Log(@"e0807e32-9232-4d50-9f2f-4a01a5b2dd65");
LogicUtils.AddEventHandler(this, Collection.Get(18).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler8");
__logger.Log(@"a7f1389c-6ca8-46d6-b6eb-1153801448f8");
LogicUtils.AddEventHandler(this, Collection.Get(14).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler9");
__logger.Log(@"7ec1ad59-1831-4f9c-8bfe-dfc2868c7f6a");
LogicUtils.AddEventHandler(this, Collection.Get(28).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler10");
__logger.Log(@"5b95c7ac-d4a8-4512-b5a4-ac00ed750d76");
LogicUtils.AddEventHandler(this, Collection.Get(16).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler11");
__logger.Log(@"89b2ac1c-7cfb-4392-9538-911726370f55");
LogicUtils.AddEventHandler(this, Collection.Get(20).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler12");
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on object 5, this shows partner 7 and object 8, deactivates object 33, and then
        /// hides group members. Object 5 is itself in the group, so the random draws may hide it
        /// too.
        /// </summary>
        private IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"05ce9174-9f43-4927-8545-042135ed5751");
__logger.Log(@"4c99ec0c-4486-4fb1-9518-54d1e21f97d8");
Collection.Get(7).Activate();
__logger.Log(@"0a4d8be2-5d7a-429e-9b7d-366ea54a74a9");
Collection.Get(8).Activate();
__logger.Log(@"1b6a9dc0-9e7d-4a47-92c8-0027fe46e744");
Collection.Get(33).Deactivate();
__logger.Log(@"678418af-a571-4f0e-9f70-9b520c0cee1d");
            // yield return StartCoroutine holds this handler until HideGroupObjects has finished,
            // so the scope below closes only after the group work.
            yield return StartCoroutine(HideGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on object 22, this shows partner 24 and object 23, deactivates object 31, and hides
        /// group members. Handler 4 undoes exactly these three object changes.
        /// </summary>
        private IEnumerator OnObjectUsedHandler2(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"1267a0d9-f0d5-4390-b5dc-d642448ae6b9");
__logger.Log(@"22feec56-b011-48a4-b48a-23556331ec5a");
Collection.Get(24).Activate();
__logger.Log(@"c798f5c6-4b3c-4ee9-bf24-a485c9684600");
Collection.Get(23).Activate();
__logger.Log(@"557e1da9-25ce-4d15-8f86-6fe3548c1e27");
Collection.Get(31).Deactivate();
__logger.Log(@"0bf05612-f1a5-4c2b-91f1-6f839a9abd65");
            yield return StartCoroutine(HideGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on object 10, this shows partner 12 and object 11, deactivates object 32, and hides
        /// group members. Handler 5 undoes these changes.
        /// </summary>
        private IEnumerator OnObjectUsedHandler3(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"73994389-c9f9-44d8-827b-e759c535cc3c");
__logger.Log(@"0b4341d4-96ed-405e-9659-ec5c4b10e9d8");
Collection.Get(12).Activate();
__logger.Log(@"4406b08f-09b7-4080-bd6f-1c4e55ed85f0");
Collection.Get(11).Activate();
__logger.Log(@"8b574ecc-c0ec-4a33-94ac-57efec8e72a0");
Collection.Get(32).Deactivate();
__logger.Log(@"69f06193-f593-4a9c-ab7e-82f35a1ec92c");
            yield return StartCoroutine(HideGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on partner 24, this reverses handler 2's three changes (hiding 24 and 23, showing
        /// 31) and then shows group members again.
        /// </summary>
        private IEnumerator OnObjectUsedHandler4(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"493dea99-289a-42ad-89f3-7abf2b539d23");
__logger.Log(@"80a7e649-4781-4fc5-8bd6-11a927e68ed4");
Collection.Get(24).Deactivate();
__logger.Log(@"25394617-b6b7-4b0f-a733-5c808ccc2e79");
Collection.Get(23).Deactivate();
__logger.Log(@"d981ac29-e818-478c-ae29-2f23eab70c85");
Collection.Get(31).Activate();
__logger.Log(@"5ea7d9b6-5b9c-4b9b-bbe5-0bb55bca8512");
            yield return StartCoroutine(ShowGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on partner 12, this reverses handler 3's changes and then shows group members.
        /// </summary>
        private IEnumerator OnObjectUsedHandler5(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"a5f38cba-5008-4dfd-b66a-88df9ac61e06");
__logger.Log(@"14f7f37a-1f28-4646-9371-cf3a332f1b65");
Collection.Get(12).Deactivate();
__logger.Log(@"b923f483-e028-46ae-97df-2fe796a7072c");
Collection.Get(11).Deactivate();
__logger.Log(@"6af23c95-3fde-44c4-bd1c-a4099c7630b2");
Collection.Get(32).Activate();
__logger.Log(@"30a83bc3-6be2-422a-a2f6-6dc6141da964");
            yield return StartCoroutine(ShowGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on partner 7, this reverses handler 1's changes (hiding 7 and 8, showing 33) and
        /// then shows group members.
        /// </summary>
        private IEnumerator OnObjectUsedHandler6(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"bba5cf84-7db7-49ce-9ac4-ea8ccc2a06bc");
__logger.Log(@"c5ef2898-68d2-4d6d-9095-73f3c8cc9b2f");
Collection.Get(7).Deactivate();
__logger.Log(@"e289b983-98a5-4bfd-92fd-fea13f0d3006");
Collection.Get(8).Deactivate();
__logger.Log(@"557052c1-da94-4557-9be3-d276fe5b18de");
Collection.Get(33).Activate();
__logger.Log(@"8f60c4f5-143d-4852-9b85-bdc7fe123fcd");
            yield return StartCoroutine(ShowGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on object 26, this shows partner 28 and object 27, deactivates object 30, and hides
        /// group members. Handler 10 is its counterpart.
        /// </summary>
        private IEnumerator OnObjectUsedHandler7(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"6141621c-5fa8-4f80-8f52-2b72001c8e8a");
__logger.Log(@"c33cb0b3-0fec-4b2d-8ab4-b8025c193b2b");
Collection.Get(28).Activate();
__logger.Log(@"62eb09af-deb8-40e9-80e3-328069239e8a");
Collection.Get(27).Activate();
__logger.Log(@"28b5b974-84d3-41fc-b563-015c787626bc");
Collection.Get(30).Deactivate();
__logger.Log(@"a2f49c24-3df8-4489-8dfb-e2be846998b8");
            yield return StartCoroutine(HideGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on object 18, this shows partner 20 and object 19, deactivates object 35, and hides
        /// group members. Handler 12 is its counterpart.
        /// </summary>
        private IEnumerator OnObjectUsedHandler8(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"44cb2bd3-1196-450c-a8ff-a0d9badf584f");
__logger.Log(@"a742a39a-a324-4a41-be72-222ef68e1f99");
Collection.Get(20).Activate();
__logger.Log(@"e056daec-3a8b-450b-8f67-2bec60751c0a");
Collection.Get(19).Activate();
__logger.Log(@"5a46eaf0-5b7a-47e7-9e37-7b57f095d057");
Collection.Get(35).Deactivate();
__logger.Log(@"86e715f2-47e4-46f3-8298-bbdbbb5cae03");
            yield return StartCoroutine(HideGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on object 14, this shows partner 16 and object 15, deactivates object 34, and hides
        /// group members. Handler 11 is its counterpart.
        /// </summary>
        private IEnumerator OnObjectUsedHandler9(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"c8972cf2-9578-4d83-a686-d8e5a0d2677c");
__logger.Log(@"67451854-dfbc-4c90-b72b-dc0ce71bebe6");
Collection.Get(16).Activate();
__logger.Log(@"e3cbb3eb-dec2-4a9b-94a2-ccd7b9dce05d");
Collection.Get(15).Activate();
__logger.Log(@"817a9e56-9b00-4c3b-8b2c-cf51eed96bdf");
Collection.Get(34).Deactivate();
__logger.Log(@"1ebf4a4c-4c66-4e7f-8d9f-96dc75cae513");
            yield return StartCoroutine(HideGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on partner 28, this reverses handler 7's changes and then shows group members.
        /// </summary>
        private IEnumerator OnObjectUsedHandler10(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"12ed9a43-3f92-4298-8ed3-6e8ef8bddcbe");
__logger.Log(@"17682e4c-4107-4f86-ab55-9527f493133d");
Collection.Get(28).Deactivate();
__logger.Log(@"b26099d8-2cce-4ea4-bc78-4ec3a1c91292");
Collection.Get(27).Deactivate();
__logger.Log(@"f8ed2dc4-6b14-43e9-a3e9-54fede797ffa");
Collection.Get(30).Activate();
__logger.Log(@"afa4f9a7-884c-4c3b-820b-710219f59158");
            yield return StartCoroutine(ShowGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on partner 16, this reverses handler 9's changes and then shows group members.
        /// </summary>
        private IEnumerator OnObjectUsedHandler11(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"dfe69b20-5dde-4900-81b6-3efd2899b4f1");
__logger.Log(@"49b20b90-4de3-441d-9bc5-148b83af4806");
Collection.Get(16).Deactivate();
__logger.Log(@"d890d86c-5660-49a3-8e70-5aadde772c91");
Collection.Get(15).Deactivate();
__logger.Log(@"6b5351c6-0cf1-425d-93d3-62ab34c9c750");
Collection.Get(34).Activate();
__logger.Log(@"4f5521a8-27ac-418c-be85-2aa200e12027");
            yield return StartCoroutine(ShowGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }

        /// <summary>
        /// Used on partner 20, this reverses handler 8's changes and then shows group members.
        /// </summary>
        private IEnumerator OnObjectUsedHandler12(object hand, Wrapper sender)
        {
            IBlocklyLogger __logger = BlocklyLogger.EnterScope(@"6f2d6bb0-e546-46d5-9f3a-3d4daa4d948a");
__logger.Log(@"85ed6329-e030-4175-b77b-f738fa023be1");
Collection.Get(20).Deactivate();
__logger.Log(@"5df8145c-0da1-453b-967f-0d9d61a9de55");
Collection.Get(19).Deactivate();
__logger.Log(@"fe9ea289-c442-43ad-bf14-cb034a2f7524");
Collection.Get(35).Activate();
__logger.Log(@"813b833d-fb92-46b7-8760-1dd82bf20415");
            yield return StartCoroutine(ShowGroupObjects());
            BlocklyLogger.ExitScope(__logger);
        }
    }
}
