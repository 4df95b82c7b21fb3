using UnityEngine;

/// <summary>
/// Rectangle.cs
/// Typ: Struktura
/// Opis: Prostokat mapy w calych pikselach (GameHelper.PixelToUnit przelicza na swiat). Os y w gore:
/// X to lewa krawedz, Y gorna (Top - najwieksze y), Bottom = Y - Height.
/// Punkt na krawedzi nalezy do prostokata po lewej i od gory (Left <= x < Right, Bottom < y <= Top),
/// dzieki temu stykajace sie pokoje nie dziela punktow.
/// </summary>
public struct Rectangle
{
    public int X;
    public int Y;
    public int Width;
    public int Height;

    public static readonly Rectangle Empty = new Rectangle(0, 0, 0, 0);

    public Rectangle(int _X, int _Y, int _Width, int _Height)
    {
        X = _X;
        Y = _Y;
        Width = _Width;
        Height = _Height;
    }
    /// <summary>
    /// Prostokat o wielkosci _Wielkosc (piksele, zaokraglane w gore) ze srodkiem w _CenterX, _CenterY
    /// </summary>
    public Rectangle(Vector2 _Wielkosc, int _CenterX, int _CenterY)
    {
        Width = Mathf.CeilToInt(_Wielkosc.x);
        Height = Mathf.CeilToInt(_Wielkosc.y);
        X = _CenterX - Width / 2;
        Y = _CenterY + Height / 2;
    }

    public int Left { get { return X; } }
    public int Right { get { return X + Width; } }
    public int Top { get { return Y; } }
    public int Bottom { get { return Y - Height; } }

    public bool IsEmpty
    {
        get
        {
            return Width <= 0 || Height <= 0;
        }
    }

    public Vector2 Center
    {
        get
        {
            return new Vector2(X + Width / 2f, Y - Height / 2f);
        }
    }

    public bool Contains(int _X, int _Y)
    {
        return Left <= _X && _X < Right && Bottom < _Y && _Y <= Top;
    }
    /// <summary>
    /// Czy _Rect lezy caly w tym prostokacie
    /// </summary>
    public bool Contains(Rectangle _Rect)
    {
        return Left <= _Rect.Left && _Rect.Right <= Right && Bottom <= _Rect.Bottom && _Rect.Top <= Top;
    }
    /// <summary>
    /// Czy prostokaty maja wspolne pole (samo stykanie sie krawedziami sie nie liczy)
    /// </summary>
    public bool Intersects(Rectangle _Rect)
    {
        if (IsEmpty || _Rect.IsEmpty)
        {
            return false;
        }
        return Left < _Rect.Right && _Rect.Left < Right && Bottom < _Rect.Top && _Rect.Bottom < Top;
    }
    /// <summary>
    /// Losowy prostokat o wielkosci _Wielkosc lezacy caly w tym, _Margines pikseli od krawedzi.
    /// Rectangle.Empty jesli sie nie miesci
    /// </summary>
    public Rectangle RandomRectangleInside(Vector2 _Wielkosc, int _Margines)
    {
        int szerokosc = Mathf.CeilToInt(_Wielkosc.x);
        int wysokosc = Mathf.CeilToInt(_Wielkosc.y);

        int minX = Left + _Margines;
        int maxX = Right - _Margines - szerokosc;
        int minY = Bottom + _Margines + wysokosc;
        int maxY = Top - _Margines;

        if (szerokosc <= 0 || wysokosc <= 0 || maxX < minX || maxY < minY)
        {
            return Empty;
        }

        int x = UnityEngine.Random.Range(minX, maxX + 1);
        int y = UnityEngine.Random.Range(minY, maxY + 1);
        return new Rectangle(x, y, szerokosc, wysokosc);
    }
    /// <summary>
    /// Losowy punkt w prostokacie (piksele, z = 0)
    /// </summary>
    public Vector3 RandomPositionInside()
    {
        return new Vector3(UnityEngine.Random.Range((float)Left, (float)Right), UnityEngine.Random.Range((float)Bottom, (float)Top), 0f);
    }

    public override string ToString()
    {
        return "(X: " + X + " Y: " + Y + " W: " + Width + " H: " + Height + ")";
    }
}

/// <summary>
/// Wielkosc pokoju w kaflach (szerokosc na wysokosc)
/// </summary>
public struct Size
{
    public int Width;
    public int Height;

    public Size(int _Width, int _Height)
    {
        Width = _Width;
        Height = _Height;
    }
}
