using System;
using System.Collections.Generic;
using System.Globalization;
using PetsMarket.Character.AI;
using PetsMarket.Resources;
using UnityEngine;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Example
{
    /// <summary>
    /// The host's part: builds a market and plays it, or with "facebook" opens the Facebook example
    /// menus. Arguments: seconds to run, customers at most, the spot's price.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "facebook")
            {
                FacebookMenus.Run();
                return;
            }
            float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 70f;
            int customersMax = args.Length > 1 ? int.Parse(args[1]) : 2;
            int spotPrice = args.Length > 2 ? int.Parse(args[2]) : 3;
            Console.WriteLine($"PetsMarket: {seconds}s, at most {customersMax} customers, the spot costs {spotPrice}; saves in {Application.persistentDataPath}");

            var market = new Market(customersMax, spotPrice);
            market.Open();
            if (!market.Spot.gameObject.activeSelf)
            {
                Console.WriteLine("The spot was bought in an earlier start: it is hidden.");
            }
            var walk = new Queue<(Vector3 place, float until)>(new[]
            {
                (new Vector3(-16f, 0f, 0f), 2f), (new Vector3(-12f, 0f, 4f), 4f), (new Vector3(-8f, 0f, 8f), 9f), (new Vector3(-8f, 0f, 4f), 10f),
                (new Vector3(0f, 0f, -6f), 15f),
                (new Vector3(4f, 0f, 8f), 0f), (new Vector3(11f, 0f, 8f), 0f), (new Vector3(11f, 0f, 0f), seconds - 12f), (new Vector3(8f, 0f, 4f), seconds - 8f), (new Vector3(-6f, 0f, 8f), seconds)
            });
            var watch = new Watch(market);
            while (Time.time < seconds)
            {
                Transform player = market.Player.transform;
                if (walk.Count > 0)
                {
                    Vector3 place = walk.Peek().place;
                    player.position = Vector3.Distance(player.position, place) <= 0.5f ? place : player.position + (place - player.position).normalized * 0.5f;
                    if (player.position == place && Time.time >= walk.Peek().until)
                    {
                        walk.Dequeue();
                    }
                }
                Application.RunFrame(0.1f);
                watch.Print();
            }
        }
    }
}
