using System;
using System.Reflection;
using Facebook.Unity;
using Facebook.Unity.Example;
using UnityEngine;

namespace PetsMarket.Example
{
    /// <summary>
    /// The host's part for the Facebook example menus: puts Pay and GraphRequest on GameObjects as a
    /// scene would, presses their buttons and prints what happens.
    /// </summary>
    internal static class FacebookMenus
    {
        public static void Run()
        {
            var pay = new GameObject("Pay").AddComponent<Pay>();
            Application.RunFrame(0.1f);
            Console.WriteLine($"Menu {pay.Title} open.");
            GUILayout.Press("Call FB Pay");
            Application.RunFrame(0.1f);
            foreach (var p in FB.Canvas.Payments)
            {
                Console.WriteLine($"Payment: product {p.Product}, action {p.Action}, quantity {p.Quantity}, requestId {p.RequestId}, pricepointId {p.PricepointId}; answered {(p.Paid ? "paid" : "unpaid")}.");
            }

            var graph = new GameObject("GraphRequest").AddComponent<GraphRequest>();
            Application.RunFrame(0.1f);
            Console.WriteLine($"Menu {graph.Title} open; photo box: {Describe(ProfilePic(graph))}.");
            GUILayout.Press("Get profile photo");
            Application.RunFrame(0.1f);
            var photo = ProfilePic(graph);
            Console.WriteLine($"After \"Get profile photo\": photo box: {Describe(photo)}.");

            FB.ApiError = "server error";
            GUILayout.Press("Get profile photo");
            Application.RunFrame(0.1f);
            FB.ApiError = null;
            Console.WriteLine($"After \"Get profile photo\" answered with an error: photo box {(ProfilePic(graph) == photo ? "unchanged" : "changed")}: {Describe(ProfilePic(graph))}.");

            GUILayout.Press("Take screenshot");
            Application.RunFrame(0.1f);
            Console.WriteLine($"After \"Take screenshot\": photo box: {Describe(ProfilePic(graph))} (screen {Screen.width}x{Screen.height}).");
        }

        // The box shows GraphRequest's private profilePic; nothing else exposes it.
        static Texture2D ProfilePic(GraphRequest menu)
            => (Texture2D)typeof(GraphRequest).GetField("profilePic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);

        static string Describe(Texture2D texture) => texture == null ? "empty" : $"texture {texture.width}x{texture.height}";
    }
}
