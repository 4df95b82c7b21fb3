using UnityEngine;

/// <summary>
/// Kamera poziomu podazajaca za graczem (x i y; z kamery zostaje). Stoi gdy GameSettings.FreeCamera (konsola).
/// Portale przestawiaja ja same razem z graczem.
/// </summary>
public class CameraFallow : MonoBehaviour
{
	void LateUpdate()
	{
		if(GameSettings.FreeCamera)
			return;

		PlayerControler gracz = PlayerControler.Instance;
		if(gracz == null)
			return;

		Vector3 pozycja = transform.position;
		Vector3 pozycjaGracza = gracz.transform.position;
		pozycja.x = pozycjaGracza.x;
		pozycja.y = pozycjaGracza.y;
		transform.position = pozycja;
	}
}
