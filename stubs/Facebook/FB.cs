// Stand-in for the Facebook SDK (Facebook.Unity): FB.API and FB.Canvas.Pay. No server is reached;
// API answers a picture request with a blank texture, Pay answers unpaid and records each call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity;

public enum HttpMethod { GET }

public interface IGraphResult
{
    string Error { get; }
    Texture2D Texture { get; }
}

public static class FB
{
    /// <summary>Test switch: when set, FB.API answers with this error. Null (the default): success.</summary>
    public static string ApiError;

    public static void API(string query, HttpMethod method, Action<IGraphResult> callback)
    {
        var picture = ApiError == null && query.Contains("picture");
        callback?.Invoke(new GraphResult(ApiError, picture ? new Texture2D(128, 128) : null));
    }

    sealed class GraphResult(string error, Texture2D texture) : IGraphResult
    {
        public string Error => error;
        public Texture2D Texture => texture;
    }

    public static class Canvas
    {
        /// <summary>Test switch: when true, Pay answers paid. False (the default): unpaid.</summary>
        public static bool AnswerPaid;

        /// <summary>Every Pay call, with what it answered.</summary>
        public static readonly List<Payment> Payments = new();

        public static void Pay(string product, string action, int quantity = 1, string requestId = null, string pricepointId = null)
            => Payments.Add(new Payment(product, action, quantity, requestId, pricepointId, AnswerPaid));
    }
}

public record Payment(string Product, string Action, int Quantity, string RequestId, string PricepointId, bool Paid);
