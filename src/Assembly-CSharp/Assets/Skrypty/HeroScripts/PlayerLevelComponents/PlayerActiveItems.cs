using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class PlayerDefaulsStats
{
    // Wszystkie domyœlne statystyki niezale¿ne od itemów itd.. s¹ to statystyki ustawiane w PlayerController tylko raz, na pocz¹tku levelu/gry
    public  Vector3 Zycie = new Vector3( 100,0,10000);
    public  Vector3 Szybkosc = new Vector3( 4,2,7);
    public Vector3 Energia = new Vector3(200,0,10000);
    public  Vector3 ObrazeniaKrytyczne = new Vector3(50,0,2000);
    public Vector3 Pancerz = new Vector3(0, 0, 30);
    public Vector3 SzansaNaKrytyczne = new Vector3(5, 0, 100);
    public Vector3 ColdownPociskMaly = new Vector3(0.5f, 0.1f, 2f);
    public Vector3 ColdownElementUzywalny = new Vector3(0, 0, 300);
    public Vector3 MagicFind = new Vector3(0, 0, 100);
    public Vector3 KosztEnergiPociskDuzy = new Vector3(0, 0, 400);
    public Vector3 ObrazeniaPociskMaly = new Vector3(0, 0, 1000);
    public Vector3 ObrazeniaPociskDuzy = new Vector3(0, 0, 1000);

    public Vector3 SzansaNaItemZadki = new Vector3(0, 0, 100);
    public Vector3 SzansaNaItemBardzoZadki = new Vector3(0, 0, 100);
    public Vector3 MagicFindItemuZycia;
    public Vector3 SzansaNaItemZadkiZycia = new Vector3(0, 0, 100);
    public Vector3 SzansaNaItemBardzozadkiZycia = new Vector3(0, 0, 100);
    public Vector3 KradziezEnergi = new Vector3(0, 0, 200);
    public Vector3 RegeneracjaEnergi = new Vector3(10, 0, 1000);
    public Vector3 RedukcjaObrazen = new Vector3(0, 0, 100);
    public Vector3 Immune = new Vector3(0, 0, 100);
    public Vector3 SzansaNaUnik = new Vector3(0, 0, 50);
    public Vector3 DystansPociskMaly = new Vector3(0, -3,6);
    public Vector3 DystansPociskDuzy = new Vector3(0, -3, 6);
    public Vector3 RedukcjaObrazenObszarowych = new Vector3(0,0, 50);
    public Vector3 RedukcjaKosztuKupna = new Vector3(0, 0, 50);
    // statystyki potrzebne dla animacji
    public float AnimacjaNug = 0f;
    public float AnimacjaRak=0f;
    public float AnimacjaPeleryny=0f;

    public PlayerDefaulsStats()
    {
    }


}

public class ActiveItem
{
    // obiekt wprowadzony jako item tzn. np. w³os rycerz, czar i inne
    public GameObject AktywnyObiekt;
    public GameItem Item;

    public ActiveItem(GameObject _Ob, GameItem _Item)
    {
        AktywnyObiekt = _Ob;
        Item = _Item;
    }

    public ActiveItem()
    {
        AktywnyObiekt = null;
        Item = null;
    }

    public bool JestAktywny()
    {
        if (Item == null)
            return false;
        else
            return true;
    }

    public void DeactivateItem()
    {
        if (AktywnyObiekt != null)
        {
            AktywnyObiekt.BroadcastMessage("OnItemDrop", SendMessageOptions.DontRequireReceiver);
            ObjectPoolManager.DestroyPooled(AktywnyObiekt, EPoolOptions.DontUsePool);
            AktywnyObiekt = null;
        }

        Item = null;
    }
}



public class ActivePlayerItems
{
    // lista przedmiotow wszytkich tych obiekty w plecaku , to niekoniecznie s¹ aktywne obiekty ale one s¹ tu trzymane by je zapisaæ w danych gracza
    public List<ActiveItem> Plecak=new List<ActiveItem>();
    public List<ActiveItem> Pety = new List<ActiveItem>();
    //Czary i pociski gracza
    // czary
    public ActiveItem CzarMaly = new ActiveItem();
    public ActiveItem CzarDuzy = new ActiveItem();
    public ActiveItem ItemUzywalnyRaz = new ActiveItem();
    public ActiveItem ItemUzywalnyCD = new ActiveItem();
    // buty
    public ActiveItem Buty = new ActiveItem();
    // zbroja
    public ActiveItem Zbroja = new ActiveItem();
    // helm
    public ActiveItem Glowa = new ActiveItem();
    //peleryna
    public ActiveItem Peleryna = new ActiveItem();
    // item aktywny 2
    public ActiveItem SkilPasywny = new ActiveItem();

    public ActivePlayerItems()
    {



    }

    public GameItem PobierzZalozonyItem(GameItem _NowyItem)
    {


        switch (_NowyItem.Typ)
        {

            case EItemType.Buty:
                return Buty.Item;
            case EItemType.Glowa:
                return Glowa.Item;
            case EItemType.Pasywne:
                return null;
            case EItemType.Peleryna:
                return Peleryna.Item;
            case EItemType.Pet:
                return null;
            case EItemType.Pocisk:
                return CzarMaly.Item;
            case EItemType.PociskSpecjalny:
                return CzarDuzy.Item;
            case EItemType.Rece:
                return Zbroja.Item;
            case EItemType.UzywanePrzyKliknieciu:
                return ItemUzywalnyRaz.Item;
            case EItemType.UzywanePrzyKliknieciuZCD:
                return ItemUzywalnyCD.Item;
            case EItemType.ZuzywajacySiePrzyWzieciu:
                return null;
            default:
                return null;
        }
    }

    // sprawdzam czy w danym slocie kondzrol o danym typie aktywny item nie jest nullem, jak nie jest nullem to oznacza ze mam juz zabiety item dlatego zwracam false
    public bool MogeDodacItem(GameItem _Item)
    {
        switch (_Item.Typ)
        {

            case EItemType.Buty:
                return !ItemAktywny(Buty);
            case EItemType.Glowa:
                return !ItemAktywny(Glowa);
            case EItemType.Pasywne:
                return true;
            case EItemType.Peleryna:
                return !ItemAktywny(Peleryna);
            case EItemType.Pet:
                return true;
            case EItemType.Pocisk:
                return !ItemAktywny(CzarMaly);
            case EItemType.PociskSpecjalny:
                return !ItemAktywny(CzarDuzy);
            case EItemType.Rece:
                return !ItemAktywny(Zbroja);
            case EItemType.UzywanePrzyKliknieciu:
                return !ItemAktywny(ItemUzywalnyRaz);
            case EItemType.UzywanePrzyKliknieciuZCD:
                return !ItemAktywny(ItemUzywalnyCD);
            case EItemType.ZuzywajacySiePrzyWzieciu:
                return true; ;
            default: return true;
        }
    }

    //sprawdzam czy dany item jest aktywny
    public bool ItemAktywny(ActiveItem _It)
    {
        if (_It.Item == null)
            return false;
        else
            return true;
    }



    //  Tworze item i kladê go w miejsce w którym powinien byæ
    public GameObject DodajItem(GameItem _Item , GameObject _Player , bool _DodajItemDoZalozonych,bool _ShowajTooltip=false)
    {
        if (_Item == null)
            return null;

        // znajduje index na liscje noszonych itemów, pozwala mi to rozszrzyc OBSLUGE itemów
        Int32 Index = -1;
        GameObject Zw = null;

        Index = PlayerProfile.Instance.StatystykiGracza.ZnajdzIndexItemu(_Item.Typ);

        switch (_Item.Typ)
        {
            
            case EItemType.Pocisk:
                ZdejmijItem(CzarMaly);
                PoluzSamItem(CzarMaly, _Item);

              
               PoluzItemWStatystykach(Index, _Item,null);

                PlayerControler.Instance.MojeStatystyki.ColdownPociskMaly.WartoscBazowa = _Item.Coldown;
                PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownPociskMaly.WartoscBazowa = _Item.Coldown;
                break;

            case EItemType.Buty:
                ZdejmijItem(Buty);
                Zw=PoluzSamItem(Buty, _Item,_Player);
                PoluzItemWStatystykach(Index, _Item,null);
                break;
            case EItemType.Glowa:
                ZdejmijItem(Glowa);
                Zw=PoluzSamItem(Glowa, _Item, _Player);
                PoluzItemWStatystykach(Index, _Item, null);
                break;

            case EItemType.Pasywne:
                Zw = PoluzSamItemPasywny( _Item, _Player,null);
                PoluzItemWStatystykach(-1, _Item, Zw);
                break;

            case EItemType.Peleryna:
                ZdejmijItem(Peleryna);
                Zw= PoluzSamItem(Peleryna, _Item, _Player);
                PoluzItemWStatystykach(Index, _Item, null);
                break;
            case EItemType.Pet:
                Zw=PoluzSamItemPet( _Item, _Player);
                PoluzItemWStatystykach(-1, _Item, null);
                break;
            case EItemType.PociskSpecjalny:
                ZdejmijItem(CzarDuzy);
                PoluzSamItem(CzarDuzy, _Item);
                PoluzItemWStatystykach(Index, _Item, null);

                PlayerControler.Instance.MojeStatystyki.KosztEnergiPociskuzy.WartoscBazowa = _Item.Koszt;
                PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KosztEnergiPociskuzy.WartoscBazowa = _Item.Koszt;
                break;
            case EItemType.Rece:
                ZdejmijItem(Zbroja);
                Zw = PoluzSamItem(Zbroja, _Item, _Player);
                PoluzItemWStatystykach(Index, _Item, null);
                break;
            case EItemType.UzywanePrzyKliknieciu:
                ZdejmijItem(ItemUzywalnyRaz);
                PoluzSamItem(ItemUzywalnyRaz, _Item);
                PoluzItemWStatystykach(Index, _Item, null);
                break;
            case EItemType.UzywanePrzyKliknieciuZCD:
                ZdejmijItem(ItemUzywalnyCD);
                PoluzSamItem(ItemUzywalnyCD, _Item);
                PoluzItemWStatystykach(Index, _Item, null);

                PlayerControler.Instance.MojeStatystyki.ColdownElementUzywalny.WartoscBazowa = _Item.Coldown;
                PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownElementUzywalny.WartoscBazowa = _Item.Coldown;
                break;
            case EItemType.ZuzywajacySiePrzyWzieciu:
                Zw = PoluzItemZuzywajacySie(_Item, _Player);
                break;
        }

        // Dodaje item do puli cahcu dla Level Controla step change albo cos caych lvldefinicji wiem nei podoba mi siê
        // to iest item podniesiony ktory nie jest unikalantm na danym levelu uzywany na callbacku levelsteppodniesoone
        if (_DodajItemDoZalozonych == true && _Item.LosowanyRaz == true)
        {
            Dictionary<string, TypItemu> isl = PlayerProfile.Instance.StatystykiGracza.ItemyPodniesione;
            if (!isl.ContainsKey(_Item.Klucz))
            {
                isl.Add(_Item.Klucz, new TypItemu(_Item));
            }
            else
                GameDebug.ThrowException("CurrentPlayerStats: Ln 737: Itemy podniesione zawieraja juz klucz: " + _Item.Klucz);

            
        }

        // Dodaje do puli itemó znalezionych!
        Dictionary<string, string > isa = PlayerProfile.Instance.StatystykiGracza.KluczeItemowZnalezionych;
        if (!isa.ContainsKey(_Item.Klucz))
        {
            isa.Add(_Item.Klucz, _Item.Klucz);
        }

        if(_ShowajTooltip==false)
        {
            
            if (_Item.WyswietlajOknoPodniesieniaItemu == true)
            {
                LevelGui.LevelNewGUIControler.Instance.WyswietlPodniesienieItemu(_Item);
            }
            if (_Item.WyswietlajOknoInfo == true)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(_Item.WyswietlaneInfo, _Player.transform.position, EGuiColorTextCue.AkcjiItemu);
            }

        }
        

        return Zw;
    }

    // tylko do callbackow lewelstepa dimy item i w zaleznosci od grupy i typu odpowiednio stawiamy/przywracamy go!
    public void PrzywrucItem(GameItem _Item, GameObject _Player, TypItemu _Typ)
    {
        if (_Item == null)
            return;

        switch (_Item.Typ)
        {

            case EItemType.Pocisk:
                ZdejmijItem(CzarMaly);
                PoluzSamItem(CzarMaly, _Item);
                PlayerControler.Instance.MojeStatystyki.ColdownPociskMaly.WartoscBazowa = _Item.Coldown;
                PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownPociskMaly.WartoscBazowa = _Item.Coldown;
                break;

            case EItemType.Buty:
                ZdejmijItem(Buty);
                PoluzSamItem(Buty, _Item, _Player);
                break;
            case EItemType.Glowa:
                ZdejmijItem(Glowa);
                PoluzSamItem(Glowa, _Item, _Player);
                break;

            case EItemType.Pasywne:
                PoluzSamItemPasywny(_Item, _Player, _Typ);
                break;

            case EItemType.Peleryna:
                ZdejmijItem(Peleryna);
                PoluzSamItem(Peleryna, _Item, _Player);
                break;
            case EItemType.Pet:
                PoluzSamItemPet(_Item, _Player);
                break;
            case EItemType.PociskSpecjalny:
                ZdejmijItem(CzarDuzy);
                PoluzSamItem(CzarDuzy, _Item);

                PlayerControler.Instance.MojeStatystyki.KosztEnergiPociskuzy.WartoscBazowa = _Item.Koszt;
                PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KosztEnergiPociskuzy.WartoscBazowa = _Item.Koszt;

                break;
            case EItemType.Rece:
                ZdejmijItem(Zbroja);
                PoluzSamItem(Zbroja, _Item, _Player);
                break;
            case EItemType.UzywanePrzyKliknieciu:
                ZdejmijItem(ItemUzywalnyRaz);
                PoluzSamItem(ItemUzywalnyRaz, _Item);
                break;
            case EItemType.UzywanePrzyKliknieciuZCD:
                ZdejmijItem(ItemUzywalnyCD);
                PoluzSamItem(ItemUzywalnyCD, _Item);

                PlayerControler.Instance.MojeStatystyki.ColdownElementUzywalny.WartoscBazowa = _Item.Coldown;
                PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownElementUzywalny.WartoscBazowa = _Item.Coldown;
                break;
            case EItemType.ZuzywajacySiePrzyWzieciu:
                PoluzItemZuzywajacySie(_Item, _Player);
                break;
        }
    }

    /********************************************************
     * 
     WAZNE
     !!!!!
      Sprzetanie czyli nie ejst do koñca tak ze uzywamy DezaktivateItem , clear itemu to robi. Problem jest taki ze
     item moze byc dezaktywowany w inny sposób niz klasa ActiveItem np. obj.DestroyImidiate w BonusDawca, co powoduje ze w dalszych
     uzyciach  element pochodzacy z Active Item czyli Aktywny obj ma czesto nulla, a item ejst Nullem (item ma nulla gdy ja dezmawtywoetjemy wewnatrz classy active item)
     dlatego potrzebujemy sie upewniÄ‡ czy item ma nulla, a nie aktywny item za kazdym razem poprzez ItemAktywny
     Dodatkwoo potrzebujemy aktywny item przy niemal kanzdym ruchu gracza do funkcji OnLevel stepp w ActiveDzialajacyInfo
     i musimy przy takim deaktywowaniu wyczyscic itemem te klase. wczesniej nie byla konieczna ale w jakims czasie zaczela byc wymagana.
    
     NOTATKA
     Po porstu tworzymy tutaj czar dotychczas aktywny element czyli aktywny obj i item na null  i <azgeem mo¿emy klastoaæ nowe itemy
     **********************************************************/
    //Czysci sloty aktywnych plikacji
    public void ZdejmijItem(ActiveItem _Item)
    {
        if (_Item.AktywnyObiekt != null)
        {
            _Item.AktywnyObiekt.BroadcastMessage("OnItemDrop", SendMessageOptions.DontRequireReceiver);
            ObjectPoolManager.DestroyPooled(_Item.AktywnyObiekt, EPoolOptions.DontUsePool);
            _Item.AktywnyObiekt = null;


        }
        _Item.Item = null;
    }

    // ustawia item bez wizualnego wszytwiania go na drodze wierzcholka sama logika
    public void PoluzSamItem(ActiveItem _Item, GameItem it)
    {
        if (_Item.AktywnyObiekt != null)
            GameDebug.ThrowException("Uwaga Klade sam item , gdzie aktywny item nie ejst NULL");

        _Item.Item = it;
        _Item.AktywnyObiekt = null;
    }



    // ustawia item wizualnie jak i logiƒáznie na drzewie wierzcholka
    public GameObject PoluzSamItem(ActiveItem _Item, GameItem it, GameObject _Parent)
    {
        if (_Item.AktywnyObiekt != null)
            GameDebug.ThrowException("Uwaga Klade sam item , gdzie aktywny item nie ejst NULL");

        _Item.Item = it;
        GameObject c = ObjectPoolManager.CreatePooled(it.ObiektItemu, _Parent.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
        c.transform.parent = _Parent.transform;
        _Item.AktywnyObiekt = c;
        return c;

    }

    // ustawia item wizualnie jak i logiƒáznie na drzewie wierzcholka a adodatkowo na caÈ‚ej liscie w PlayerActiveItems
    public GameObject PoluzSamItemPasywny(GameItem it, GameObject _Parent,TypItemu _Typ = null)
    {
        ActiveItem _Item = new ActiveItem();
        if (_Item.AktywnyObiekt != null)
            GameDebug.ThrowException("Uwaga Klade sam item , gdzie aktywny item nie ejst NULL");

        _Item.Item = it;
        GameObject c = ObjectPoolManager.CreatePooled(it.ObiektItemu, _Parent.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
        c.transform.parent = _Parent.transform;
        _Item.AktywnyObiekt = c;
        Plecak.Add(_Item);
 

        ItemAktywnieDzialajacyInfo k = c.AddComponent<ItemAktywnieDzialajacyInfo>();
        k.CreateActiveItem(_Item);
        if(_Typ!=null)
        {
            k.CreateTypItemu(_Typ);
        }
        return c;

    }

    // ustawia item pet wizualnie jak i logiƒáznie i innej ale na poziomie Z jest nad panelem
    public GameObject PoluzSamItemPet(GameItem it, GameObject _Parent)
    {
        ActiveItem _Item = new ActiveItem();
        if (_Item.AktywnyObiekt != null)
            GameDebug.ThrowException("Uwaga Klade sam item , gdzie aktywny item nie ejst NULL");

        _Item.Item = it;
        Vector3 p = _Parent.transform.position;
        p.z = ZMenager.Instance.Z_2;
        GameObject c = ObjectPoolManager.CreatePooled(it.ObiektItemu, p, Quaternion.identity, EPoolOptions.DontUsePool);
        _Item.AktywnyObiekt = c;
        Pety.Add(_Item);
        return c;

    }

    // ustawia item wizualnie jako dziecko gracza, bez zapamietywania go w slotach
    // uzywane do ustawiania itemów jednorazowych  z zegarkiem u dole
    public GameObject PoluzItemZuzywajacySie(GameItem it, GameObject _Parent)
    {

        GameObject c = ObjectPoolManager.CreatePooled(it.ObiektItemu, _Parent.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
        c.transform.parent = _Parent.transform;
        return c;
    }

    //UZUPELANIE ITEMAMI STATYSTYK
    public void PoluzItemWStatystykach(Int32 index, GameItem _Item, GameObject _Ob = null)
    {
        // w przypadku itemów o danych statusach nie ma indeksu okreslonego dlatego dodawane jest na koniec wszystkich itemów i jest ich wiele
        // itema pasywnego mozna nei stawiac wizualnie oraz jest on na liscie noszonych itemów w PCS
        if (index < 0)
        {
            TypItemu t = new TypItemu(_Item);
            PlayerProfile.Instance.StatystykiGracza.AktualnieUzywaneItemy.Add(t);

            if(t.Grupa== EItemGroup.Pasywne)
            {
                if(_Ob!=null)
                {
                    ItemAktywnieDzialajacyInfo _info = _Ob.GetComponent<ItemAktywnieDzialajacyInfo>();
                    if (_info != null)
                    {
                        _info.CreateTypItemu(t);
                    }
                }
            }
        }

        // w przypadku itemów o danym statusie dodawanych wczesniej jest indeks juz okreslony i jest ich 8 tych itemów jak na obraxku
        // indeks czyli w PlayerProfile.Instance.StatystykiGracza.AktualnieUzywaneItemy o danym indexei gdzie: 2 jest czar duzy itd.
        else
        {
            PlayerProfile.Instance.StatystykiGracza.AktualnieUzywaneItemy[index] = new TypItemu(_Item);
        }

    }
}
