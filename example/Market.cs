using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Building;
using PetsMarket.Character;
using PetsMarket.Character.AI;
using PetsMarket.Core;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Resources;
using UnityEngine;
using UnityEngine.UI;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Example
{
    /// <summary>
    /// One small market: a pet factory, a cage, a cash register, a customer spawner, the exit and a
    /// spot for sale. The host walks the player as a user would and prints what the game does.
    /// </summary>
    public class Market
    {
        public GameObject Root;
        public PlayerPresenter Player;
        public ResourceStorage FeedShelf, FeedStorage, ChildStorage, CageStorage, MoneyStorage, BoxStorage;
        public PetCage Cage;
        public CashRegister Register;
        public InteractiveArea CashierArea;
        public Purchase Spot;
        public Text MoneyText, SpotPriceText;
        public Resource Feed, Box, Kitten, MoneyPack;
        public PetFactory Factory;
        public CharacterAIPresenter CustomerPrefab;
        public CustomerSpawner Spawner;

        public Market(int customersMax, int spotPrice)
        {
            Transform prefabs = Make("Prefabs", null, Vector3.zero).transform;
            prefabs.gameObject.SetActive(false);
            Resource moneyPack = MoneyPack = ResourceTemplate("MoneyPack", prefabs, Type(ResourceType.Type.Money), 2, 1);
            Resource kitten = Kitten = ResourceTemplate("Kitten", prefabs, Pet(PetType.CatSubtype.Persian), 10, 0);
            ResourceType feedType = Type(ResourceType.Type.Feed, FeedType.Cat);
            Feed = ResourceTemplate("CatFeed", prefabs, feedType, 1, 3);
            Box = ResourceTemplate("PetBox", prefabs, Type(ResourceType.Type.Any), 0, 0);
            Configs(moneyPack, kitten, Box, feedType);
            ParentPet parentPet = Add<ParentPet>("ParentCat", prefabs, Vector3.zero);
            parentPet.gameObject.AddComponent<Animator>();
            Add<Image>("SaturationBar", parentPet.transform, Vector3.up);
            Set(parentPet, "type", new PetType { type = PetType.Type.Cat, catSubtype = PetType.CatSubtype.Persian });
            CharacterAIPresenter customer = CustomerPrefab = Customer(prefabs);

            Root = Make("Market", null, Vector3.zero);
            Root.SetActive(false);
            Transform root = Root.transform;
            GameObject managers = Make("Managers", root, Vector3.zero);
            InteractivePlacesManager places = managers.AddComponent<InteractivePlacesManager>();
            MoneyText = Add<Text>("MoneyText", root, Vector3.zero);
            Set(managers.AddComponent<PetsMarket.Core.Root>(), "moneyAmountText", MoneyText);
            Set(managers.AddComponent<CustomerTaskManager>(), "resourcesAmountToTake", new Vector2(1f, 1f));
            managers.AddComponent<CustomersLogicManager>();
            GameObject camera = Make("Camera", root, new Vector3(0f, 20f, -20f));
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            List<PersonType> players = new List<PersonType> { PersonType.Player };
            List<PersonType> customers = new List<PersonType> { PersonType.Customer };
            List<PersonType> none = new List<PersonType>();

            // The factory: feed shelf, feed storage, child storage, and the parent pet's place.
            PetFactory factory = Factory = Add<PetFactory>("CatFactory", root, new Vector3(-10f, 0f, 0f));
            FeedShelf = Storage("FeedShelf", root, new Vector3(-16f, 0f, 0f), ResourceStorage.StorageType.Distribution, feedType, 6, players, none);
            FeedStorage = Storage("FeedStorage", factory.transform, new Vector3(-12f, 0f, 4f), ResourceStorage.StorageType.Collection, feedType, 3, players, none);
            ChildStorage = Storage("ChildStorage", factory.transform, new Vector3(-8f, 0f, 4f), ResourceStorage.StorageType.Distribution, ResourceType.Pet, 6, players, none);
            FeedStorage.enabled = false;
            ChildStorage.enabled = false;
            GameObject feedIcon = Make("FeedIcon", factory.transform, new Vector3(-10f, 3f, 0f));
            feedIcon.AddComponent<SpriteRenderer>().enabled = false;
            feedIcon.AddComponent<ResourceLinkIcon>().resourceType = feedType;
            feedIcon.AddComponent<Billboard>();
            SpriteRenderer cageRenderer = Make("FactoryCage", factory.transform, new Vector3(-10f, 0f, 2f)).AddComponent<SpriteRenderer>();
            Set(factory, "childSample", kitten);
            Set(factory, "childStorage", ChildStorage);
            Set(factory, "feedStorage", FeedStorage);
            Set(factory, "parentPet", parentPet);
            Set(factory, "parentPetPlacePoint", Add<Point>("ParentPlace", factory.transform, new Vector3(-10f, 0f, 2f)));
            Set(factory, "creationalVFX", Add<ParticleSystem>("BirthEffect", prefabs, Vector3.zero));
            Set(factory, "cageMaterial", new Material());
            Set(factory, "renderers", new Renderer[] { cageRenderer });
            Set(factory, "resourceType", Pet(PetType.CatSubtype.Persian));
            Set(factory, "feedVisual", Make("FeedVisual", factory.transform, new Vector3(-10f, 0f, 1f)));

            // The cage customers take their pets from; the spot for sale widens it.
            Cage = Add<PetCage>("Cage", root, new Vector3(0f, 0f, -6f));
            CageStorage = Storage("CageStorage", Cage.transform, new Vector3(0f, 0f, -6f), ResourceStorage.StorageType.Collection, new ResourceType { type = ResourceType.Type.AnyCat }, 3, players, customers);
            Set(Cage, "petFactoryPurchases", new List<Purchase>());
            Set(Cage, "resourceStorage", CageStorage);
            Set(Add<PetCageBuilding>("PetShop", root, new Vector3(0f, 0f, -8f)), "cages", new List<PetCage> { Cage });
            Spot = Spot("CageExtension", root, new Vector3(-6f, 0f, 8f), 1, spotPrice);
            SpotPriceText = (Text) Get(Spot, "textPrice");
            Set(CageStorage, "dependentPurchases", new List<Purchase> { Spot });

            // The cash register: its line, its two areas, the packing, the boxes and the money.
            Register = Add<CashRegister>("CashRegister", root, new Vector3(8f, 0f, 0f));
            CustomerQueue queue = Add<CustomerQueue>("Line", Register.transform, new Vector3(8f, 0f, -2f));
            for (int i = 0; i < 3; i++)
            {
                Add<Point>("Place" + i, queue.transform, new Vector3(8f, 0f, -2f - 2f * i));
            }
            InteractiveArea customerArea = Add<InteractiveArea>("CustomerArea", Register.transform, new Vector3(8f, 0f, -1.5f));
            Box(customerArea.gameObject, 2f, true);
            CashierArea = Add<InteractiveArea>("CashierArea", Register.transform, new Vector3(11f, 0f, 0f));
            Box(CashierArea.gameObject, 2f, true);
            Point packingPlace = Add<Point>("PackingPlace", Register.transform, new Vector3(8f, 0f, -1f));
            BoxStorage = Storage("BoxStorage", Register.transform, new Vector3(14f, 0f, -8f), ResourceStorage.StorageType.Distribution, Type(ResourceType.Type.Any), 10, none, none);
            MoneyStorage = Storage("MoneyStorage", Register.transform, new Vector3(8f, 0f, 4f), ResourceStorage.StorageType.Distribution, ResourceType.Money, 30, players, none);
            CashRegisterResourcePackaging packaging = Add<CashRegisterResourcePackaging>("Packaging", Register.transform, new Vector3(8f, 0f, -1f));
            Set(packaging, "petBoxCageHip", BoxStorage);
            Set(packaging, "packingPlace", packingPlace);
            Transform registerContainer = Make("Drawer", Register.transform, new Vector3(9f, 1f, 0f)).transform;
            Make("Tray", registerContainer, new Vector3(9f, 1f, 0f));
            Set(Register, "cashRegisterQueue", queue);
            Set(Register, "facePont", Add<Point>("RegisterFace", Register.transform, new Vector3(9f, 0f, -1f)));
            Set(Register, "_customerInteractiveArea", customerArea);
            Set(Register, "_cashierInteractiveArea", CashierArea);
            Set(Register, "inventoryContainer", registerContainer);
            Set(Register, "packingPlace", packingPlace);
            Set(Register, "moneyGivingPlace", Add<Point>("MoneyGiving", Register.transform, new Vector3(9f, 0f, 1f)));
            Set(Register, "moneyPackSample", moneyPack);
            Set(Register, "moneyStorage", MoneyStorage);
            Set(Register, "resourcePackaging", packaging);
            Set(Add<ResourceManager>("SupermarketController", root, Vector3.zero), "cashRegister", MoneyStorage);

            // Customers come in at the entrance and leave by the exit.
            CustomerSpawner spawner = Spawner = Add<CustomerSpawner>("Entrance", root, new Vector3(-2f, 0f, -16f));
            Set(spawner, "characterAIPresenters", new[] { customer });
            Set(spawner, "spawnRate", 15f);
            Set(spawner, "customersMaxAmount", customersMax);
            Point exit = Add<Point>("Exit", root, new Vector3(2f, 0f, -16f));
            Box(exit.gameObject, 1f, true);
            exit.gameObject.AddComponent<MarketExitPlace>();
            Set(places, "marketExitPoint", exit);
            Set(places, "petCages", new List<PetCage> { Cage });
            Set(places, "cashRegisters", new[] { Register });

            Player = Player(root, new Vector3(-16f, 0f, -4f), moneyPack);
        }

        /// <summary>
        /// Wakes the market, then stocks it as the level would: feed on the shelf, boxes by the
        /// register.
        /// </summary>
        public void Open()
        {
            Root.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                FeedShelf.PutResourceImmediately(UnityEngine.Object.Instantiate(Feed));
            }
            for (int i = 0; i < 10; i++)
            {
                BoxStorage.PutResourceImmediately(UnityEngine.Object.Instantiate(Box));
            }
        }
    }
}
