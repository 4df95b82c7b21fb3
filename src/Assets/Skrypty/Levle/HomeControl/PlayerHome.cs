/*
 * Scene singleton for the player's home. It finds its PunktStartowy child as the start point and
 * can move the main camera onto that point.
 */
using UnityEngine;

public class PlayerHome : MonoBehaviour
{
    public const string MENAGER_NAME = "PlayerHome";
    public Transform PozycjaStartowa;

    static PlayerHome ObiectInstance;

    /// <summary>
    /// When no instance has registered yet, the instance is looked up lazily with FindObjectOfType.
    /// The result can still be null if the scene holds none.
    /// </summary>
    public static PlayerHome Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = GameObject.FindObjectOfType<PlayerHome>();
                //Jezeli nadal jest null ->
                if (ObiectInstance == null)
                {
                }
            }
            return ObiectInstance;
        }
    }

    void Initialize()
    {
        PozycjaStartowa = transform.FindChild("PunktStartowy");
        if (PozycjaStartowa == null)
        {
            GameDebug.ThrowException("Nie moge znalzesc Pozycji startowej w domku");
        }
    }

    public void UstawKamere()
    {
        // Copies only x and y and keeps the camera's z. This needs PozycjaStartowa, which
        // Initialize sets.
        Vector3 Pozycja = Camera.main.transform.position;
        Vector3 PozycjaDomku = PozycjaStartowa.position;
        Pozycja.x = PozycjaDomku.x;
        Pozycja.y = PozycjaDomku.y;
        Camera.main.transform.position = Pozycja;
    }

    /// <summary>
    /// Initialize runs before the duplicate check, so a duplicate also looks up its child before it
    /// is destroyed. The first instance to wake keeps the static slot.
    /// </summary>
    void Awake()
    {
        Initialize();

        if (ObiectInstance == null)
        {
            ObiectInstance = this;
        }
        else if (ObiectInstance != this)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.isTrigger == true) return;
        if (other.tag == "Gracz")
        {
            
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.isTrigger == true) return;
        if (other.tag == "Gracz")
        {
            
        }
    }

    void Start()
    {
    }
	


    void Update()
    {
    }

}
