/*
 * Checks three small scene components with bare GameObjects and single frames: ResetPosition
 * returning an object to the origin, Billboard turning toward the main camera, and
 * ObjectVisibilityControllerTrigger showing its target while the player is inside its trigger.
 */
using PetsMarket;
using UnityEngine;
using Xunit;

namespace PetsMarket.Tests
{
    /// <summary>
    /// The jobs that need only the engine: they fail if the loop stops calling Start, Update,
    /// Awake or the triggers.
    /// </summary>
    public class StandInJobsTests : World
    {
        [Fact]
        public void ResetPositionSendsBackWhatMovedTooFarBackward()
        {
            ResetPosition reset = new GameObject("Road").AddComponent<ResetPosition>();
            reset.distanceToReset = 10f;
            // One frame runs first so the component has started before it is moved.
            Application.RunFrame(0.1f);

            reset.transform.position = new Vector3(0f, 0f, -9f);
            Application.RunFrame(0.1f);
            Assert.Equal(-9f, reset.transform.position.z);

            // At -9 the object is within 10 and stays; at exactly -10 it goes back to the origin,
            // so the limit itself triggers the reset.
            reset.transform.position = new Vector3(0f, 0f, -10f);
            Application.RunFrame(0.1f);
            Assert.True(reset.transform.position == Vector3.zero);
        }

        [Fact]
        public void BillboardFacesTheMainCamera()
        {
            GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            // With the camera on +x from the icon at the origin, facing it means forward is
            // exactly Vector3.right.
            camera.transform.position = new Vector3(5f, 0f, 0f);
            Billboard billboard = new GameObject("Icon").AddComponent<Billboard>();

            Application.RunFrame(0.1f);

            Assert.True(billboard.transform.forward == Vector3.right);
        }

        [Fact]
        public void VisibilityTriggerShowsItsTargetWhileThePlayerIsInside()
        {
            GameObject root = new GameObject("Root");
            // The hierarchy stays inactive until the target is set and the player placed, so the
            // trigger starts with all of them in place.
            root.SetActive(false);
            GameObject target = new GameObject("Target");
            GameObject zone = new GameObject("Zone");
            zone.transform.SetParent(root.transform);
            zone.AddComponent<BoxCollider>().isTrigger = true;
            ObjectVisibilityControllerTrigger trigger = zone.AddComponent<ObjectVisibilityControllerTrigger>();
            typeof(ObjectVisibilityControllerTrigger).GetField("target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(trigger, target);
            GameObject player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<BoxCollider>();
            player.transform.position = new Vector3(10f, 0f, 0f);

            root.SetActive(true);
            // Switching the root on hides the target at once, without a frame, as the player is
            // outside.
            Assert.False(target.activeSelf);

            player.transform.position = Vector3.zero;
            Application.RunFrame(0.1f);
            Assert.True(target.activeSelf);

            // Leaving the trigger hides the target again after one frame.
            player.transform.position = new Vector3(10f, 0f, 0f);
            Application.RunFrame(0.1f);
            Assert.False(target.activeSelf);
        }
    }
}
