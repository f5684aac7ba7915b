/*
 * A per-frame coroutine polls five scene objects, fetched from Collection by numeric id (19, 16,
 * 21, 23 and 25). For each one in turn it asks five containers (ids 70, 75, 78, 81, 84) whether
 * they hold that object. If all five say yes, it sends the object forward at speed 5 and then
 * calls StopAnyMovement. Otherwise it only calls StopAnyMovement. After the fifth object it
 * yields, so the whole pass repeats once per frame with no exit.
 */
using System.Collections;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// The method is an iterator, so nothing runs until the caller starts stepping it as a
        /// coroutine. The block parameter is not read in the body.
        /// </summary>
        public IEnumerator WorldButtonClick(VarwinBlock block) {
            // The logger scope wraps the endless loop, so it stays open for the coroutine's whole
            // life. It closes only if the enumerator itself is disposed. Each Log call records
            // that the step below it was reached.
            using(var logger = BlocklyLogger.EnterScope("dd98306d-66b9-4eed-abc8-1b4ea356b1ee")) { logger.Log("0adc4257-d289-420d-8b2b-b5f15cd7bb1a");
            // The loop has no break. The per-frame yield at the end is the only thing that keeps
            // it from stalling the frame.
            while(true) {
            // The nested NotEmpty and && checks run left to right and short-circuit. Containers
            // are asked in the order 70, 75, 78, 81, 84, and the first one that reports false
            // skips the rest. For example, if 75 does not hold object 19, then 78, 81 and 84 are
            // never queried for it.
            logger.Log("f831bbb7-fb4b-4ee0-bd9c-d577b4a8a602"); if(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(((dynamic)Collection.Get(70)).IsContainObject(Collection.Get(19))) && VCompare.NotEmpty(((dynamic)Collection.Get(75)).IsContainObject(Collection.Get(19)))) && VCompare.NotEmpty(((dynamic)Collection.Get(78)).IsContainObject(Collection.Get(19)))) && VCompare.NotEmpty(((dynamic)Collection.Get(81)).IsContainObject(Collection.Get(19)))) && VCompare.NotEmpty(((dynamic)Collection.Get(84)).IsContainObject(Collection.Get(19))))) {
            {
            logger.Log("3d98c46f-0b01-4e9c-bc61-034b2cb2c18a");
            ((dynamic)Collection.Get(19).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Forward, 5);
            // StopAnyMovement is called straight after MoveByAxisWithSpeed within the same step.
            // Both calls finish before the next object is checked.
            logger.Log("4d944fa3-7038-45cf-9015-f13e3f1e9d3c");
            ((dynamic)Collection.Get(19).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            } else {
            // When any of the five containers lacks the object, it only gets StopAnyMovement, so
            // it is halted every frame while the condition is false.
            logger.Log("d9ddf8ff-4e07-42eb-9640-1ae325f0af6f");
            ((dynamic)Collection.Get(19).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            logger.Log("f177c5e2-b0d7-4cca-8c16-7a474283387e");
            // This is the same five-container test as above, now for object 16. It is evaluated
            // independently, so one object's result never affects another's.
            if(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(((dynamic)Collection.Get(70)).IsContainObject(Collection.Get(16))) && VCompare.NotEmpty(((dynamic)Collection.Get(75)).IsContainObject(Collection.Get(16)))) && VCompare.NotEmpty(((dynamic)Collection.Get(78)).IsContainObject(Collection.Get(16)))) && VCompare.NotEmpty(((dynamic)Collection.Get(81)).IsContainObject(Collection.Get(16)))) && VCompare.NotEmpty(((dynamic)Collection.Get(84)).IsContainObject(Collection.Get(16))))) {
            {
            logger.Log("dce341d8-2f1b-490f-9cbf-0c9262a405aa");
            ((dynamic)Collection.Get(16).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Forward, 5);
            logger.Log("f8e274fd-388a-4ff9-9efa-697bc2f47fc7");
            ((dynamic)Collection.Get(16).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            } else {
            logger.Log("5227f63a-0d02-4d18-8f9b-dcc9044adeb2");
            ((dynamic)Collection.Get(16).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            logger.Log("8271dc2b-e888-4096-8475-9aa3ce1b7aa9");
            // This is the same test and move-or-stop pattern, applied to object 21.
            if(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(((dynamic)Collection.Get(70)).IsContainObject(Collection.Get(21))) && VCompare.NotEmpty(((dynamic)Collection.Get(75)).IsContainObject(Collection.Get(21)))) && VCompare.NotEmpty(((dynamic)Collection.Get(78)).IsContainObject(Collection.Get(21)))) && VCompare.NotEmpty(((dynamic)Collection.Get(81)).IsContainObject(Collection.Get(21)))) && VCompare.NotEmpty(((dynamic)Collection.Get(84)).IsContainObject(Collection.Get(21))))) {
            {
            logger.Log("3b6a5fa3-72fb-4a91-a8e2-7aecf6e07cfb");
            ((dynamic)Collection.Get(21).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Forward, 5);
            logger.Log("56527df4-04da-4592-aad6-0b3ae9e454af");
            ((dynamic)Collection.Get(21).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            } else {
            logger.Log("0b98ef3f-161c-4eab-9248-74c816073f2f");
            ((dynamic)Collection.Get(21).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            logger.Log("a3b95433-b736-410b-840a-8769e02f6094");
            // This is the same test and move-or-stop pattern, applied to object 23.
            if(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(((dynamic)Collection.Get(70)).IsContainObject(Collection.Get(23))) && VCompare.NotEmpty(((dynamic)Collection.Get(75)).IsContainObject(Collection.Get(23)))) && VCompare.NotEmpty(((dynamic)Collection.Get(78)).IsContainObject(Collection.Get(23)))) && VCompare.NotEmpty(((dynamic)Collection.Get(81)).IsContainObject(Collection.Get(23)))) && VCompare.NotEmpty(((dynamic)Collection.Get(84)).IsContainObject(Collection.Get(23))))) {
            {
            logger.Log("dcacb937-850f-444f-8723-c6f72e5ca4b2");
            ((dynamic)Collection.Get(23).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Forward, 5);
            logger.Log("88a843f3-737d-44ad-8edb-80846771e913");
            ((dynamic)Collection.Get(23).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            } else {
            logger.Log("f500e45f-6d25-434a-adfd-2ce23f04f835");
            ((dynamic)Collection.Get(23).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            logger.Log("c8ce4449-0baf-442e-a2d7-c22c37f9e3e7");
            // Object 25 is the last of the five checked in each pass.
            if(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(VCompare.NotEmpty(((dynamic)Collection.Get(70)).IsContainObject(Collection.Get(25))) && VCompare.NotEmpty(((dynamic)Collection.Get(75)).IsContainObject(Collection.Get(25)))) && VCompare.NotEmpty(((dynamic)Collection.Get(78)).IsContainObject(Collection.Get(25)))) && VCompare.NotEmpty(((dynamic)Collection.Get(81)).IsContainObject(Collection.Get(25)))) && VCompare.NotEmpty(((dynamic)Collection.Get(84)).IsContainObject(Collection.Get(25))))) {
            {
            logger.Log("2da148a2-4b33-465d-9361-90e9847d0526");
            ((dynamic)Collection.Get(25).GetBehaviour<MotionBehaviour>()).MoveByAxisWithSpeed(MotionBehaviour.Axis.Forward, 5);
            logger.Log("00e915cc-163a-428e-8648-f7c53c1d0492");
            ((dynamic)Collection.Get(25).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            } else {
            logger.Log("03dada40-fe24-4913-affa-dc670b0c7818");
            ((dynamic)Collection.Get(25).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
            }
            // Yielding null hands control back until the next frame. The five checks then start
            // again from object 19.
            yield return null;
            } }
        }
    }
}
