/*
 * Fills a level's secret rooms with content. A Mapsecrets object collects rooms through AddRoom,
 * and the first room added becomes RootRoom. Pokoje leaves the root out whenever more than one
 * room exists. LosujTypsekretu must run before UstawElementyStatyczne or UstawElementyPotwory,
 * because TypSekretu decides which placer runs. Static placers pick tagged elements and reserve
 * rectangles inside rooms, while the mini-boss placer drops monsters on walkable graph nodes. Both
 * insertion helpers instantiate outside the pool, parent the copy under Generator.ObiektySekretow
 * and increment the element's Count.
 */
using UnityEngine;
using System.Collections.Generic;
using Enemies;

/// <summary>
/// Describes a room to generate: the first constructor marks it normal and leaves Destination and
/// Contains at their enum defaults, the second marks it non-normal with both set.
/// </summary>
public class GeneratorMix
{
  
    public Size RoomSize;
    public bool IsNormalRoom;
    public ERoomDestination Destination;
    public ERoomContains Contains;
	
	public GeneratorMix(Size _Si)
	{
		RoomSize = _Si;
		IsNormalRoom = true;
	}

	public GeneratorMix(Size _Si, ERoomDestination _Des, ERoomContains _Coin)
	{
		RoomSize = _Si;
		IsNormalRoom = false;
		Destination = _Des;
		Contains = _Coin;
	
	}
}

public class Mapsecrets
{
    /// <summary>
    /// Supplies room density, secret settings, the parent object for spawned copies and the
    /// collision graph used for monster placement.
    /// </summary>
    private LevelGenerator Generator;
 
    public RodzajSekretu TypSekretu;

    /// <summary>
    /// Order matters, since index 0 is treated as the root room by RootRoom and Pokoje.
    /// </summary>
    public List<LevelRoom> Sekrety = new List<LevelRoom>();
    public Mapsecrets(LevelGenerator _Generator)
    {
        Sekrety = new List<LevelRoom>();
        Generator = _Generator;
    }

    /// <summary>
    /// Overwrites TypSekretu with the type of the entry drawn from the generator's secret settings;
    /// call this before either placement method.
    /// </summary>
    public void LosujTypsekretu()
    {
        GeneratorSekretType tmp = Generator.UstawieniaSekretow.LosujZwag();
        TypSekretu = tmp.TypSekretu;
    }

    #region Wstawianie Elementow

    /// <summary>
    /// wsatwia pojedyncy element na mapie
    /// </summary>
    private bool WstawElementStatyczny(LevelRoom r, MapElement el, bool _Centruj, bool _DodajObszarKolizji = true)
    {
        // A null element places nothing and reports failure.
        if(el == null)
        {
            return false;
        }

        // Density enlarges the footprint on both axes to keep spacing, so a 64x64 element in a
        // room with density 20 reserves 84x84.
        int GestoscPokoju = Generator.PobierzGestoscPokoju(r);
        //pobranie pozycji pokoju do którego chcemy wstawić element
        Vector2 punktStartowyPokoju = r.RoomRect.Center;

        Rectangle ObszarElementu = Rectangle.Empty;

        // Centred placement passes the room centre to the Rectangle constructor; otherwise a
        // random rectangle of the padded size is taken inside the room.
        if(_Centruj)
        {
            ObszarElementu = new Rectangle(((new Vector2(el.Wielkosc.x + GestoscPokoju, el.Wielkosc.y + GestoscPokoju))), (int)punktStartowyPokoju.x, (int)punktStartowyPokoju.y);
        }
        else
        {
            //losuj pozycje
            ObszarElementu = r.RoomRect.RandomRectangleInside(new Vector2(el.Wielkosc.x + GestoscPokoju, el.Wielkosc.y + GestoscPokoju), 80);
          
        }
        //sprawdz czy da się wstawić element
        if (r.MogeWstawicElement(ObszarElementu))
        {
            // Recording the area lets later MogeWstawicElement checks in this room reject
            // overlaps; passing false places the object without blocking that space.
            if(_DodajObszarKolizji)
            {
                r.RoomElements.Add(ObszarElementu);
            }

            // The centre is in pixels: it is converted to units first, then given a Z from
            // ZMenager based on that position.
            Vector3 wstawPozycje = ObszarElementu.Center;
            wstawPozycje = GameHelper.PixelToUnit(wstawPozycje);
            wstawPozycje = ZMenager.Instance.CreateZFromPosition(wstawPozycje);

            Vector3 Rotacja = Vector3.zero;
            if(el.MogeObracac)
            {
                Rotacja = GameHelper.RandomRotateZ_360();
            }

            GameObject kopia = ObjectPoolManager.CreatePooled(el.Obiekt, wstawPozycje, Quaternion.Euler(Rotacja), EPoolOptions.DontUsePool);
            kopia.transform.parent = Generator.ObiektySekretow.transform;
            // Count tracks how many copies of this element have been placed so far.
            el.Count++;
            return true;
        }

        // Reached when the room rejects the area; callers ignore the result, so a rejected attempt
        // is simply skipped, not retried.
        return false;
    }

    /// <summary>
    /// Wstawia pojedynczego potwora z nodów
    /// </summary>
    private GameObject WstawPojedynczegoPotwora(LevelRoom r, MapElement el, ref List<Pathfinding.GraphNode> _Nody)
    {
        if (el == null)
        {
            return null;
        }

        // Random.Range with ints excludes the upper bound, so an empty node list yields index 0,
        // which fails the check below and returns null.
        int RandomIndex = UnityEngine.Random.Range(0, _Nody.Count);

        if (RandomIndex < _Nody.Count)
        {
            Vector3 wstawPozycje = (Vector3)_Nody[RandomIndex].position;
            // Monsters use the fixed Z_2 depth instead of a position-derived Z.
            wstawPozycje.z = ZMenager.Instance.Z_2;

            Vector3 Rotacja = Vector3.zero;
            if (el.MogeObracac)
            {
                Rotacja = GameHelper.RandomRotateZ_360();
            }

            GameObject kopia = ObjectPoolManager.CreatePooled(el.Obiekt, wstawPozycje, Quaternion.Euler(Rotacja), EPoolOptions.DontUsePool);
            kopia.transform.parent = Generator.ObiektySekretow.transform;
            el.Count++;
            return kopia;
        }

        return null;
    }
    #endregion

    public void UstawElementyStatyczne()
    {
        // Ordinary secrets get no extra content.
        if(TypSekretu == RodzajSekretu.Zwykly)
        {
            return;
        }

        // Only the five static kinds are handled here; any other type, including ArenaMiniBosow,
        // falls to default and places nothing.
        switch(TypSekretu)
        {
            case RodzajSekretu.KopalnieZlota:
                {
                    KopalnieZlota();
                }
                break;

            case RodzajSekretu.KopalnieKrysztalow:
                {
                    KopalnieKrysztalow();
                }
                break;

            case RodzajSekretu.ArenyWalki:
                {
                    ArenyWalki();
                }
                break;

            case RodzajSekretu.Uciekinierzy:
                {
                    Uciekinierzy();
                }
                break;

            case RodzajSekretu.Sklepikarze:
                {
                    Sklepikarze();
                }
                break;

            default:
                {
                    break;
                }
        }
    }

    private void KopalnieZlota()
    {
        List<MapElement> listaniesamowitosci = new List<MapElement>();
        // Fills the list with every element tagged for this secret kind.
        MapElementsCaontainer.PobierzElementyoTagach("kopalniezlota", ref listaniesamowitosci);
        // Pokoje builds a fresh list on each read, so this copy excludes the root when more than
        // one room exists.
        List<LevelRoom> pokoje = Pokoje;

        // Both guards matter because GetRandomRoom and GetRandomElement index into the lists
        // without checking for empty input.
        if(listaniesamowitosci.Count == 0)
        {
            return;
        }
        if (pokoje.Count == 0)
        {
            return;
        }

        // Int Range excludes 4, giving 1 to 3 attempts; rooms and elements are drawn with
        // replacement, so one room can receive several elements.
        int JakoStoinych = UnityEngine.Random.Range(1, 4);

        for(int i = 0; i < JakoStoinych;++i)
        {
            LevelRoom wstaw = GetRandomRoom(ref pokoje);
            MapElement element = GetRandomElement(ref listaniesamowitosci);
            WstawElementStatyczny(wstaw, element, false);
        }
    }

    private void KopalnieKrysztalow()
    {
        List<MapElement> listaniesamowitosci = new List<MapElement>();
        MapElementsCaontainer.PobierzElementyoTagach("kopalniekrysztalow", ref listaniesamowitosci);
        List<LevelRoom> pokoje = Pokoje;

        if (listaniesamowitosci.Count == 0)
        {
            return;
        }
        if (pokoje.Count == 0)
        {
            return;
        }
        // Gives 1 or 2 attempts.
        int JakoStoinych = UnityEngine.Random.Range(1, 3);

        for (int i = 0; i < JakoStoinych; ++i)
        {
            LevelRoom wstaw = GetRandomRoom(ref pokoje);
            MapElement element = GetRandomElement(ref listaniesamowitosci);
            WstawElementStatyczny(wstaw, element, false);
        }
    }

    private void ArenyWalki()
    {
        List<MapElement> listaniesamowitosci = new List<MapElement>();
        MapElementsCaontainer.PobierzElementyoTagach("arenywalki", ref listaniesamowitosci);
        List<LevelRoom> pokoje = Pokoje;

        if (listaniesamowitosci.Count == 0)
        {
            return;
        }
        if (pokoje.Count == 0)
        {
            return;
        }
        int JakoStoinych = UnityEngine.Random.Range(1, 3);

        for (int i = 0; i < JakoStoinych; ++i)
        {
            LevelRoom wstaw = GetRandomRoom(ref pokoje);
            MapElement element = GetRandomElement(ref listaniesamowitosci);
            WstawElementStatyczny(wstaw, element, false);
        }
    }

    private void Uciekinierzy()
    {
        List<MapElement> listaniesamowitosci = new List<MapElement>();
        MapElementsCaontainer.PobierzElementyoTagach("uciekinierzy", ref listaniesamowitosci);
        List<LevelRoom> pokoje = Pokoje;

        if (listaniesamowitosci.Count == 0)
        {
            return;
        }
        if (pokoje.Count == 0)
        {
            return;
        }
        // Gives 1 to 5 attempts.
        int JakoStoinych = UnityEngine.Random.Range(1, 6);

        for (int i = 0; i < JakoStoinych; ++i)
        {
            LevelRoom wstaw = GetRandomRoom(ref pokoje);
            MapElement element = GetRandomElement(ref listaniesamowitosci);
            WstawElementStatyczny(wstaw, element, false);
        }
    }

    private void Sklepikarze()
    {
        List<MapElement> listaniesamowitosci = new List<MapElement>();
        MapElementsCaontainer.PobierzElementyoTagach("sklepikarze", ref listaniesamowitosci);
        List<LevelRoom> pokoje = Pokoje;

        if (listaniesamowitosci.Count == 0)
        {
            return;
        }
        if (pokoje.Count == 0)
        {
            return;
        }
        // Gives 1 or 2 attempts.
        int JakoStoinych = UnityEngine.Random.Range(1, 3);

        for (int i = 0; i < JakoStoinych; ++i)
        {
            LevelRoom wstaw = GetRandomRoom(ref pokoje);
            MapElement element = GetRandomElement(ref listaniesamowitosci);
            WstawElementStatyczny(wstaw, element, false);
        }
    }

    public void UstawElementyPotwory()
    {
        if(TypSekretu == RodzajSekretu.Zwykly)
        {
            return;
        }

        // ArenaMiniBosow is the only kind that spawns monsters; every other type does nothing
        // here.
        switch(TypSekretu)
        {
            case RodzajSekretu.ArenaMiniBosow:
                {
                    ArenaMiniBosow();
                }
                break;
          
            default:
                {
                    break;
                }
        }
    }

    private void ArenaMiniBosow()
    {
        List<MapElement> listaniesamowitosci = new List<MapElement>();
        MapElementsCaontainer.PobierzElementyoTagach("miniboss", ref listaniesamowitosci);
        List<LevelRoom> pokoje = Pokoje;

        if (listaniesamowitosci.Count == 0)
        {
            return;
        }
        if (pokoje.Count == 0)
        {
            return;
        }
        // One mini-boss is always attempted, and a second when the 15 percent roll succeeds.
        int mozliwybosserowie = 1;

         bool czydozbira = GameHelper.SzansaProcentowa(15);

         if(czydozbira)
         {
             mozliwybosserowie++;
         }

         for (int i = 0; i < mozliwybosserowie; ++i)
        {
            LevelRoom wstaw = GetRandomRoom(ref pokoje);
            MapElement element = GetRandomElement(ref listaniesamowitosci);
         

            Vector2 punktStartowyPokoju = wstaw.RoomRect.Center;

            // The search box keeps the room centre but is 200 pixels narrower and shorter, so a
            // 600x400 room searches a 400x200 area and leaves a 100 pixel margin on each side.
            int szerokosc = wstaw.RoomRect.Width - 200;
            int wysokosc = wstaw.RoomRect.Height - 200;

			// Centre and size are converted from pixels to units to match the graph's coordinate
			// space.
			List<Pathfinding.GraphNode> Nody = Generator.GrafKolizji.GetWalkableNodesInArea(new Bounds(GameHelper.PixelToUnit(punktStartowyPokoju),GameHelper.PixelToUnit(szerokosc, wysokosc)),0);

            GameObject b = WstawPojedynczegoPotwora(wstaw, element, ref Nody);

            // A null result means no walkable node was found or the element was null, so no
            // message is sent.
            if (b != null)
            {
                // DontRequireReceiver keeps spawned objects without a handler from raising an
                // error.
                b.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", EEnemySkilType.MiniBoss, SendMessageOptions.DontRequireReceiver);
            }

           
        }
    }

    /// <summary>
    /// Needs a non-empty list, since the exclusive Range upper bound gives index 0 on an empty
    /// list, which is out of range.
    /// </summary>
    private LevelRoom GetRandomRoom(ref List<LevelRoom> r)
    {
        return r[UnityEngine.Random.Range(0, r.Count)];
    }

    private MapElement GetRandomElement(ref List<MapElement> el)
    {
        return el[UnityEngine.Random.Range(0, el.Count)];
    }

    /// <summary>
    /// The first room added; reading it with no rooms throws.
    /// </summary>
    public LevelRoom RootRoom
    {
        get
        {
            return Sekrety[0];
        }
    }

    /// <summary>
    /// Skips index 0 only when there are at least two rooms: [A,B,C] yields [B,C], but [A] yields
    /// [A], so a lone root still receives content.
    /// </summary>
    public List<LevelRoom> Pokoje
    {
        get
        {
            List<LevelRoom> temp = new List<LevelRoom>();

            int startX = 0;

            if(Sekrety.Count > 1)
            {
                startX = 1;
            }

            for (int i = startX; i < Sekrety.Count; ++i)
            {
                temp.Add(Sekrety[i]);
            }

            return temp;
        }
    }

    /// <summary>
    /// Null rooms are ignored, so they never shift which room becomes the root.
    /// </summary>
    public void AddRoom(LevelRoom _r)
    {
        if(_r == null)
        {
            return;
        }

        Sekrety.Add(_r);
    }
}
