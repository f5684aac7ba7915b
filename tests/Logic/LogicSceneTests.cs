/*
 * Runs scene logic and checks its effect on the scene objects. Each test opens a scene by id with
 * a logic name and a set of object ids, then steps frames. It may send an input such as use, unuse
 * or grab to an object, or change a component first. It then checks transforms, visibility through
 * Shown, logic variables through Var, the player through Me, or log entries through Logged. At
 * returns an object's Transform and Get its wrapper, as their use here shows.
 */
using UnityEngine;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;
using Xunit;
using static PlatformTests.LogicScenes;

namespace PlatformTests
{
    /// <summary>
    /// Each scene's logic run through the start. The text panels, sounds, buttons and zones that
    /// the scenes address are types not in this code base: their calls fail and are logged.
    /// </summary>
    public class LogicSceneTests
    {
        /// <summary>
        /// Measures the turn about an axis by rotating a reference vector at right angles to it
        /// (forward for up, up for any other axis) and taking its angle to the unrotated one.
        /// Example: a turn of 15 degrees about Y moves forward 15 degrees away, giving 15.
        /// Vector3.Angle returns 0 to 180, so the direction of the turn is not told apart.
        /// </summary>
        private static float Turned(int id, Vector3 axis) => Vector3.Angle(axis == Vector3.up ? Vector3.forward : Vector3.up, At(id).rotation * (axis == Vector3.up ? Vector3.forward : Vector3.up));

        [Fact]
        public void Scene189SpinsItsStandsAndGrabbingLoadsTheOtherScene()
        {
            Open(189, "Logic009", new[] { 51, 68, 69, 70, 71, 72, 73 });
            // Scene 190 is added so that grabbing object 51 has a scene to switch to; the test
            // then expects SceneId 190.
            AddScene(190, "b1f38783-3a90-4877-a822-c0f0f736803a", new[] { 7 });
            Frames(1);
            // The third argument is xUnit's precision in decimal places, so 0 accepts any angle
            // that rounds to 15.
            Assert.Equal(15, Turned(70, Vector3.up), 0);
            Assert.Equal(Player.Gravity.GravityOff, Me.GravityState);
            Assert.True(Logged("SayText"));

            Input("grab", 51);
            Frames(0.1f);
            Assert.Equal(190, Evvavo.ProjectData.SceneId);
            Assert.Equal(new Vector3(14, 0, 0), At(7).position);
        }

        [Fact]
        public void Scene191TurnsTheRotatorsAboutTheirRightAxis()
        {
            Open(191, "Logic019", new[] { 67, 69, 70, 71, 72, 73 });
            Frames(1);
            // Turning about Vector3.right uses up as the reference vector, so a turn about the
            // right axis is what is measured.
            Assert.Equal(15, Turned(67, Vector3.right), 0);
            Assert.Equal(Player.Gravity.GravityOff, Me.GravityState);
        }

        [Theory]
        [InlineData(17, "Logic023")]
        [InlineData(19, "Logic052")]
        public void StoryScenesLockThePlayerAndLogTheMissingTextPanel(int scene, string plugin)
        {
            Open(scene, plugin, new[] { 13, 15 });
            Frames(0.1f);
            // The OR makes the assert fail if any one of the three movement modes is still on.
            Assert.False(Me.WasdMovementAllowed || Me.MouseLookEnabled || Me.TeleportationAllowed);
            Assert.True(Me.ArcHiddenOnDisabledTeleport);

            Input("use", 15);
            Frames(0.1f);
            Assert.True(Logged("SetTextBlockly"));
        }

        [Fact]
        public void Scene10KeepsThePlayerAtItsPointAndSendsAGiftOnUse()
        {
            Open(10, "Logic025", new[] { 3, 4, 23, 24, 37 }, (25, 24), (26, 24));
            float launcherX = At(3).position.x;
            Frames(0.1f);
            // Object 2 must stand exactly at object 4's position after the frames run.
            Assert.Equal(At(4).position, At(2).position);
            Assert.Equal(90, At(3).eulerAngles.y, 2);
            // The launcher's move is stopped in the frame it starts, and it still steps along -X.
            Assert.True(At(3).position.x < launcherX);

            Input("use", 3);
            Frames(0.1f);
            Assert.Equal(At(37).position.x, At(25).position.x);
            // Var returns an object, so it is cast to ICollection for Assert.Single, which
            // requires exactly one gift in the list.
            Assert.Single((System.Collections.ICollection) Var("Podarki"));
        }

        [Fact]
        public void Scene31TeleportsThePlayerAndShowsTheNextPart()
        {
            Open(31, "Logic035", new[] { 195, 196, 212, 213, 217, 218, 219, 221, 223 });
            Frames(0.1f);
            Assert.False(Shown(221) || Shown(212));
            // Get(2) is cast to PlayerWrapper to read the Radius of its hands controller.
            Assert.Equal(100, ((PlayerWrapper) Get(2)).HandsController_1.Radius);

            Input("use", 212);
            Frames(0.1f);
            Assert.Equal(At(195).position, At(2).position);
            Frames(4);
            Assert.True(Shown(221));

            // Restarting the tour from its last button hides every tour button, 218 too.
            Get(218).Activate();
            // Both buttons are activated first, so 218 being hidden afterwards can only come from
            // using 223.
            Get(223).Activate();
            Input("use", 223);
            Frames(0.1f);
            Assert.False(Shown(218));
        }

        [Fact]
        public void Scene13ShowsThePanelButtonsAndHidesThePressedOne()
        {
            Open(13, "Logic036", new[] { 28, 29, 31, 33, 35, 36, 37, 62 });
            // Button 29 is deactivated before any frame runs, so Shown(29) after using 28 shows
            // that the logic turned it on.
            Get(29).Deactivate();
            Frames(1);
            // With precision 1, z must round to 1.0 at one decimal place.
            Assert.Equal(1, At(62).position.z, 1);

            Input("use", 28);
            Frames(0.1f);
            Assert.True(Shown(29));
            Assert.False(Shown(28));
        }

        [Fact]
        public void Scene192SendsTheRacersAtTheirSpeeds()
        {
            Open(192, "Logic039", new[] { 15, 17, 19, 21 });
            Frames(2);
            // After the same two Frames the racers stand at different x, 36 and 31, which reflects
            // their different speeds.
            Assert.Equal(36, At(17).position.x, 1);
            Assert.Equal(31, At(15).position.x, 1);
        }

        [Fact]
        public void Scene11WaitsInPreparationWhenItsSoundIsMissing()
        {
            Open(11, "Logic044", new[] { 11, 466, 555 });
            Frames(0.5f);
            Assert.True(Logged("Stop"));
            Assert.True(Shown(555));
        }

        [Fact]
        public void Scene190SpinsTheConsoles()
        {
            Open(190, "Logic045", new[] { 49, 50, 51, 52 });
            Frames(1);
            Assert.Equal(15, Turned(52, Vector3.up), 0);
        }

        [Fact]
        public void Scene35HidesTheMeteorAtItsStart()
        {
            Open(35, "Logic048", new[] { 12, 13, 15 });
            Frames(0.1f);
            Assert.False(Shown(13));
            // The meteor must be hidden and also moved onto object 15's position.
            Assert.Equal(At(15).position, At(13).position);
            Assert.False(At(12).GetComponent<Rigidbody>().useGravity);
        }

        [Fact]
        public void Scene12AssemblesOnContactAndResetsTheDroneWhenReleased()
        {
            Open(12, "Logic049", new[] { 8, 28, 33, 37, 59, 126, 250, 445, 448, 451 });
            Get(33).Deactivate();
            // Object 28 is made a trigger, and 37 gets a kinematic Rigidbody and is placed inside
            // it. Unity reports trigger contact only when one side has a Rigidbody, so the logic
            // can see the contact in the next frames.
            At(28).GetComponent<Collider>().isTrigger = true;
            At(37).gameObject.AddComponent<Rigidbody>().isKinematic = true;
            At(37).position = At(28).position;
            Frames(0.1f);
            Assert.False(Shown(37));
            Assert.True(Shown(33));

            Input("use", 250);
            // use and unuse are both sent before the frames run, as a press and release of object
            // 250. The drone 8 is then expected at a fixed position.
            Input("unuse", 250);
            Frames(0.1f);
            Assert.Equal(new Vector3(0.2461538f, 0.2918935f, 3.124368f), At(8).position);
        }

        [Fact]
        public void Scene55OrbitsTheMoonsAroundTheirPlanet()
        {
            Open(55, "Logic063", new[] { 11, 12, 14 });
            Frames(1);
            // Moon 11 must keep a distance of 2 from planet 12 to three decimals, at 5 degrees
            // from the left direction.
            Assert.Equal(2, (At(11).position - At(12).position).magnitude, 3);
            Assert.Equal(5, Vector3.Angle(Vector3.left, At(11).position - At(12).position), 0);
        }

        [Fact]
        public void Scene16OpensADoorAndHidesTheRandomSigns()
        {
            Open(16, "Logic065", new[] { 5, 7, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 33 });
            Frames(0.1f);
            Assert.False(Shown(7));

            Input("use", 5);
            Frames(0.1f);
            Assert.True(Shown(7) && Shown(8));
            Assert.False(Shown(33) || Shown(5) || Shown(10) || Shown(26));
        }

        [Fact]
        public void Scene188TurnsGravityOffAndLogsItsMissingButton()
        {
            Open(188, "Logic077", new[] { 47 });
            Frames(0.1f);
            Assert.Equal(Player.Gravity.GravityOff, Me.GravityState);
            Assert.True(Logged("ButtonPressed"));
        }

        [Fact]
        public void Scene51OrbitsThePlanetsAroundTheSun()
        {
            Open(51, "Logic078", new[] { 4, 5, 7, 9, 10, 11, 12, 13, 14 });
            Frames(1);
            // planet is the offset from the sun 4 to planet 9. Its length must be 10 and its angle
            // from +X 48 degrees after Frames(1).
            Vector3 planet = At(9).position - At(4).position;
            Assert.Equal(10, planet.magnitude, 3);
            Assert.Equal(48, Vector3.Angle(Vector3.right, planet), 0);
        }

        [Fact]
        public void Scene52OrbitsTheTwoBallsAroundTheirCentre()
        {
            Open(52, "Logic079", new[] { 58, 68, 69 });
            Frames(1);
            // Ball 68 is measured from the centre 58, and the angle from +X must round to 50.
            Assert.Equal(50, Vector3.Angle(Vector3.right, At(68).position - At(58).position), 0);
        }

        [Fact]
        public void Scene6RestsTheShellsAndWaitsForItsPowerDisplay()
        {
            Open(6, "Logic081", new[] { 22, 24, 26, 28, 30, 51, 241, 243, 245, 247, 249 });
            Frames(0.1f);
            Assert.True(At(22).GetComponent<Rigidbody>().isKinematic);
            Assert.True(At(24).GetComponent<Collider>().isTrigger);
            Assert.True(Logged("Text"));
        }

        [Fact]
        public void Scene38StopsWhenItsTextPanelIsMissing()
        {
            Open(38, "Logic089", new[] { 3, 4, 9 });
            Frames(1);
            Assert.True(Logged("SetTextBlockly"));
            Assert.Equal(6, At(3).position.x);
        }

        [Fact]
        public void Scene15ColoursTheTriangleWhenThePythagoreanCheckHolds()
        {
            Open(15, "Logic100", new[] { 8, 11, 20, 26, 31, 35, 36, 48, 53, 88, 90, 91, 93, 95, 115, 145, 153, 258 });
            Frames(0.1f);
            // rezultat starts at 0. Then a, b and c are set to 3, 4 and 5, and 9 + 16 = 25 = 5
            // squared, so the check holds when 90 is used and 88 is coloured.
            Assert.Equal(0, Var("rezultat"));
            SetVar("a", 3);
            SetVar("b", 4);
            SetVar("c", 5);

            Input("use", 90);
            Frames(0.1f);
            Assert.Equal(new Color(0.1f, 0.8f, 0.99f, 1f), At(88).GetComponent<Renderer>().material.color);
        }

        [Fact]
        public void Scene37LogsItsMissingTextPanelAndButton()
        {
            Open(37, "Logic104", new[] { 4, 6, 9 });
            Frames(0.1f);
            Assert.True(Logged("SetTextBlockly") && Logged("ButtonPressed"));
        }

        [Fact]
        public void Scene21CoolsTheMagicDownOnUse()
        {
            Open(21, "Logic106", new[] { 11, 12, 22, 24 });
            Frames(0.1f);
            Input("use", 22);
            Frames(0.1f);
            // Using object 22 must leave the logic variable magcool at 200.
            Assert.Equal(200, Var("magcool"));
        }

        [Fact]
        public void Scene10OfTheHouseDrivesTheCleanerAndLightsARoomOnContact()
        {
            Open(10, "Logic113", new[] { 13, 81, 177 });
            // The test adds the light and starts it at intensity 0, so an intensity of 1 later
            // shows that the logic lit the room.
            Light light = At(177).gameObject.AddComponent<Light>();
            light.intensity = 0;
            Frames(0.1f);
            Input("use", 13);
            Frames(1);
            Assert.Equal(0.7f, At(13).position.z, 1);

            // Object 81 is made a trigger and object 2 is moved onto it, which gives the contact
            // that lights the room.
            At(81).GetComponent<Collider>().isTrigger = true;
            At(2).position = At(81).position;
            Frames(0.1f);
            Assert.Equal(1, light.intensity);
        }
    }
}
