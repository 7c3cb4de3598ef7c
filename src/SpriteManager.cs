using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MMT;

/// <summary>
/// Puts named art on UI images. The art is a blank placeholder: an Image gets a blank sprite of the
/// name set on it, a RawImage a blank texture of that name, made once and cached.
/// </summary>
public class SpriteManager
{
    private static SpriteManager m_kInstance;

    private Dictionary<string, Texture> m_kTextures = new Dictionary<string, Texture>();

    public static SpriteManager Instance
    {
        get { return GetInstance(); }
    }

    public static SpriteManager GetInstance()
    {
        if (m_kInstance == null)
        {
            m_kInstance = new SpriteManager();
        }
        return m_kInstance;
    }

    public static void SetImage(Image img, string spriteName, bool useNative = false)
    {
        GetInstance().SetCachedImage(img, spriteName, useNative);
    }

    public void SetCachedImage(Image img, string spriteName, bool nativeSize = true)
    {
        if (img == null)
        {
            return;
        }
        img.sprite = GetSprite(spriteName);
        if (nativeSize)
        {
            img.SetNativeSize();
        }
    }

    /// <summary>
    /// Sprites come in sizes named name + size (e.g. "friend50").
    /// </summary>
    public void SetImageWithSize(Image img, string spriteName, int size)
    {
        SetCachedImage(img, spriteName + size, false);
    }

    /// <summary>
    /// No sprite atlas ships with the placeholder art: each name gives a blank sprite of that name.
    /// </summary>
    public Sprite GetSprite(string spriteName)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = spriteName;
        return sprite;
    }

    public Sprite GetSpriteWithSize(string spriteName, int size)
    {
        return GetSprite(spriteName + size);
    }

    public Texture GetTexture(string resName)
    {
        Texture texture;
        if (!m_kTextures.TryGetValue(resName, out texture) || texture == null)
        {
            texture = new Texture();
            texture.name = resName;
            m_kTextures[resName] = texture;
        }
        return texture;
    }

    public bool IsExistsRawImage(string resName)
    {
        Texture texture;
        return m_kTextures.TryGetValue(resName, out texture) && texture != null;
    }

    /// <summary>
    /// location: the texture ships with the game rather than being downloaded; both are placeholders here.
    /// </summary>
    public void SetRawImage(RawImage img, string resName, bool location)
    {
        img.texture = GetTexture(resName);
    }

    public void SetRawImage(RawImage img, int spriteId, bool location)
    {
        SetRawImage(img, spriteId.ToString(), location);
    }

    /// <summary>
    /// Shows the head photo resName (a photo id such as "10001"); true when it was already cached.
    /// </summary>
    public bool SetHeadRawImage(RawImage headIconImage, string resName)
    {
        bool cached = IsExistsRawImage(resName);
        headIconImage.texture = GetTexture(resName);
        return cached;
    }

    /// <summary>
    /// Loads the atlas objects; the placeholders need none.
    /// </summary>
    public void GetObject()
    {
    }

    /// <summary>
    /// Plays the movie at path on the player's child spriteName (or the player) and calls finished
    /// when it ends.
    /// </summary>
    public MobileMovieTexture SetMovie(GameObject player, string spriteName, string path, uint alpha, MobileMovieTexture.OnFinished finished, int startFrame)
    {
        Transform child = player.transform.Find(spriteName);
        GameObject go = child != null ? child.gameObject : player;
        MobileMovieTexture movie = go.GetComponent<MobileMovieTexture>();
        if (movie == null)
        {
            movie = go.AddComponent<MobileMovieTexture>();
        }
        movie.Path = path;
        if (finished != null)
        {
            movie.onFinished += finished;
        }
        movie.Play();
        return movie;
    }

    public void Destory()
    {
        m_kTextures.Clear();
    }
}
