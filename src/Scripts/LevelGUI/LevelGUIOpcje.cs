/*
 * Pulses a glow image, the talent button's brightness and an arrow while the player has points to
 * spend, and hides them otherwise. The checks and the animation run every frame in Update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelGui
{
	public class LevelGUIOpcje : MonoBehaviour
	{
		public Image TalentyPoswiata;
		public Button TalentButton;

		public Image Strzalka;
		public RectTransform StrzalkaTransform;

		Color Kolor;

		float CurrentAlpha;
		float AlphaAmount = 0.6f;

		bool isdown;

		bool AniButtonEnable;

		Vector2 StrzalkPozycja;

		/// <summary>
		/// True when there is at least one stat point, or enough talent points for one talent. For
		/// example, 0 stat points with 3 talent points at a price of 3 gives true.
		/// </summary>
		bool PunktyDoUlepszenia()
		{
			bool Punkty = false;

			if(TalentsMenager.Instance.PunktyStatystyk > 0)
			{
				Punkty = true;
			}

			if(TalentsMenager.Instance.PunktyTalentow >= TalentsMenager.Instance.CenaTalentu)
			{
				Punkty = true;
			}

			return Punkty;
		}

		void SterujPoswiata()
		{
			bool EnablePoswiata = PunktyDoUlepszenia();

			if(EnablePoswiata == true)
			{
				if(isdown == true)
				{
					// Alpha moves between 0 and 1 at 0.6 per second of unscaled time, so the pulse
					// still runs when timeScale is 0. A full up-and-down cycle takes about 3.3 s.
					CurrentAlpha -= AlphaAmount * Time.unscaledDeltaTime;

					if(CurrentAlpha <= 0.0f)
					{
						CurrentAlpha = 0.0f;
						isdown = false;
					}
				}
				else
				{
					CurrentAlpha += AlphaAmount * Time.unscaledDeltaTime;

					if(CurrentAlpha >= 1.0f)
					{
						CurrentAlpha = 1.0f;
						isdown = true;
					}
				}


				Kolor.a = CurrentAlpha;

				TalentyPoswiata.color = Kolor;

				ColorBlock Colors = TalentButton.colors;
				// The multiplier goes from 1 to 2 with alpha, and the arrow rises up to 15 units
				// above its stored start position.
				Colors.colorMultiplier = 1f + 1.0f * CurrentAlpha;
				TalentButton.colors = Colors;

				AniButtonEnable = true;

				Strzalka.color = Color.white;

				Vector2 Pos = StrzalkPozycja;
				Pos.y += CurrentAlpha * 15.0f;
				StrzalkaTransform.anchoredPosition = Pos;

			}
			else
			{
				TalentyPoswiata.color = Color.white * 0.0f;
				Strzalka.color = Color.white * 0.0f;

				// The flag makes the multiplier reset to 1 happen once after the pulse stops, not
				// every frame.
				if(AniButtonEnable == true)
				{
					ColorBlock Colors = TalentButton.colors;
					Colors.colorMultiplier = 1f;
					TalentButton.colors = Colors;

					AniButtonEnable = false;
				}
			}
		}

		// Use this for initialization
		void Start ()
		{
			CurrentAlpha = 0.0f;

			// Start captures the image's original color and the arrow's position. Only the alpha
			// channel is changed afterwards.
			Kolor = TalentyPoswiata.color;

			StrzalkPozycja = StrzalkaTransform.anchoredPosition;
		}
		
		// Update is called once per frame
		void Update ()
		{
			SterujPoswiata();
		}
	}
}
