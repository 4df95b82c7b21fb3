/*
 * A named range for each colour channel from 0 to 255. Every read of Kolor draws a new random
 * opaque colour within those ranges.
 */
using UnityEngine;

[System.Serializable]
public class RandomColors 
{
    public string Nazwa;
    [Range(0, 255)]
    public int R_Min;
    [Range(0, 255)]
    public int R_Max;
    [Range(0 , 255)]
    public int G_Min;
    [Range(0, 255)]
    public int G_Max;
    [Range(0 , 255)]
    public int B_Min;
    [Range(0, 255)]
    public int B_Max;

    public RandomColors()
    {
    }

    public Color Kolor
    {
        get
        {
            // The int overload of Random.Range excludes its maximum, so R_Max 255 yields at most
            // 254. When min equals max, it returns min.
            float R = Random.Range(this.R_Min, this.R_Max);
            float G = Random.Range(this.G_Min, this.G_Max);
            float B = Random.Range(this.B_Min, this.B_Max);
            return new Color(R/255.0F,G/255.0F,B/255.0F,1.0F);
        }
    }
}
