using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character.AI;
using PetsMarket.InteractivePlace;
using UnityEngine;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Example
{
    /// <summary>
    /// Prints what the game does as it happens, read from the scene after each frame.
    /// </summary>
    public class Watch
    {
        private readonly Market _market;
        private readonly Dictionary<string, string> _last = new Dictionary<string, string>();
        private readonly List<CharacterAIPresenter> _customers = new List<CharacterAIPresenter>();

        public Watch(Market market)
        {
            _market = market;
            market.Spot.Unlocked += () => Say("The spot is paid: bought and unlocked, the cage has room for more.");
            market.Player.MoneyAmountUpdated += amount => Say($"The player carries {amount} money.");
        }

        public void Print()
        {
            Changed("feed", $"{_market.FeedStorage.View.Count}", count => count != "0" ? $"The player brings feed: the parent cat eats." : null);
            Changed("kittens", $"{_market.ChildStorage.View.Count}", count => $"The child storage holds {count}.");
            Changed("cage", $"{_market.CageStorage.View.Count}", count => $"The cage holds {count} kitten(s).");
            Changed("money", _market.MoneyText.text, text => $"Money text: {text}");
            if (_market.Spot && _market.Spot.gameObject.activeSelf)
            {
                Changed("price", _market.SpotPriceText.text, text => $"The spot costs {text}.");
            }
            foreach (CharacterAIPresenter customer in UnityEngine.Object.FindObjectsOfType<CharacterAIPresenter>().Where(customer => !_customers.Contains(customer)))
            {
                _customers.Add(customer);
                int number = _customers.Count;
                var tasks = (Queue<CustomerShoppingTask>) Get(Get(customer, "shoppingTasks"), "_tasks");
                Say($"Customer {number} comes, tasks: {string.Join(", ", tasks.Select(task => task.Name ?? "Leave"))}.");
                customer.ResourceInteraction += _ => Say($"Customer {number} pays.");
            }
            for (int i = 0; i < _customers.Count; i++)
            {
                CharacterAIPresenter customer = _customers[i];
                string who = $"Customer {i + 1}";
                if (!customer)
                {
                    Changed(who, "gone", _ => $"{who} leaves the market.");
                    continue;
                }
                var task = (CustomerShoppingTask) Get(customer, "_activeTask");
                Changed(who + " task", task?.Name ?? (task == null ? "" : "Leave"), name => name == "" ? null : $"{who} goes: {name}.");
                Changed(who + " took", $"{customer.counter.amountToSell}", count => count == "0" ? null : $"{who} takes a bred kitten.");
                Changed(who + " box", $"{customer.counter.takenPackaging}", taken => taken == "True" ? $"{who} gets its pet in a box." : null);
            }
        }

        private void Changed(string key, string value, Func<string, string> line)
        {
            if (_last.TryGetValue(key, out string last) && last == value)
            {
                return;
            }
            _last[key] = value;
            string text = line(value);
            if (text != null)
            {
                Say(text);
            }
        }

        private static void Say(string line)
        {
            Console.WriteLine($"{Time.time,6:0.0}s  {line}");
        }
    }
}
