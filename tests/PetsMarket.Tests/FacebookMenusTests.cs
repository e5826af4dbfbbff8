/*
 * Checks the Facebook example menus by pressing their buttons by label through GUILayout.Press and
 * running a frame, then looking at the payments recorded on FB.Canvas or at the GraphRequest
 * menu's private profilePic texture, which Box reads by reflection.
 */
using System.Reflection;
using Facebook.Unity;
using Facebook.Unity.Example;
using UnityEngine;
using Xunit;

namespace PetsMarket.Tests
{
    public class FacebookMenusTests : World
    {
        static Texture2D Box(GraphRequest menu)
            => (Texture2D)typeof(GraphRequest).GetField("profilePic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);

        [Fact]
        public void PayButtonRecordsOneUnpaidPaymentOfTheProduct()
        {
            // The payments list is static and outlives a test, so it is emptied first for
            // Assert.Single to see only this press.
            FB.Canvas.Payments.Clear();
            new GameObject("Pay").AddComponent<Pay>();
            GUILayout.Press("Call FB Pay");
            Run(0.1f);

            var payment = Assert.Single(FB.Canvas.Payments);
            Assert.Equal((Constants.ProductUrl, 1, false), (payment.Product, payment.Quantity, payment.Paid));
        }

        [Fact]
        public void PhotoButtonFillsTheBoxAndAnErrorLeavesIt()
        {
            var menu = new GameObject("GraphRequest").AddComponent<GraphRequest>();
            GUILayout.Press("Get profile photo");
            Run(0.1f);
            var photo = Box(menu);
            Assert.NotNull(photo);

            // ApiError makes the photo request fail; it is cleared in finally so later calls are
            // not affected, and the box must still hold the earlier texture.
            FB.ApiError = "error";
            try
            {
                GUILayout.Press("Get profile photo");
                Run(0.1f);
            }
            finally
            {
                FB.ApiError = null;
            }
            Assert.Same(photo, Box(menu));
        }

        [Fact]
        public void ScreenshotButtonFillsTheBoxWithAScreenSizedTexture()
        {
            var menu = new GameObject("GraphRequest").AddComponent<GraphRequest>();
            GUILayout.Press("Take screenshot");
            Run(0.1f);
            // The screenshot texture must match the screen's width and height.
            Assert.Equal((Screen.width, Screen.height), (Box(menu).width, Box(menu).height));
        }
    }
}
