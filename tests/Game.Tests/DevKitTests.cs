/*
 * Builds in code the object tree a scene gives ScrollPageTest: a KScrollPage root, a mask, a KList
 * content and an item template with its icon children and a hidden background. One frame then lets
 * ScrollPageTest fill the list. Drags are sent straight to the page's begin, drag and end handlers
 * in a single step, and the tests read CurrentPage and which items have their background shown.
 */
using Game.UI.UIComponent;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>ScrollPageTest as a scene holds it: a KScrollPage with mask/content (a KList) and the item prefab inside.</summary>
public class DevKitTests
{
    /// <summary>
    /// Creates a GameObject with a RectTransform of size w by h. It is parented with
    /// worldPositionStays false so the local layout is kept.
    /// </summary>
    static GameObject Rect(string name, Transform parent, float w, float h)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static KScrollPage ScrollPage()
    {
        // Engine state is reset before each page is built.
        EngineLoop.Reset();
        var root = Rect("ScrollPage", null, 1000, 200);
        var content = Rect("content", Rect("mask", root.transform, 1000, 200).transform, 0, 200);
        var rt = (RectTransform)content.transform;
        // Anchors and pivot at the top left let the content grow right and down from the view's
        // corner.
        rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(0, 1);
        content.AddComponent<KList>();
        var item = Rect("item", content.transform, 100, 100);
        for (int i = 0; i < 4; i++) Rect("Image_equipIcon" + i, item.transform, 10, 10);
        // The background starts hidden; Prepared reads it to see whether an item was set up.
        Rect("ScaleImage_sharedGridBg", item.transform, 100, 100).SetActive(false);
        var page = root.AddComponent<KScrollPage>();
        page.content = rt;
        // ScrollPageTest is added only after the content is assigned, and the single frame then
        // lets it build the list.
        root.AddComponent<ScrollPageTest>();
        Play.Frames(1);
        return page;
    }

    static bool Prepared(KScrollPage page, int index) => page.transform.Find("mask/content/item" + index + "/ScaleImage_sharedGridBg").gameObject.activeSelf;

    /// <summary>
    /// A drag that starts at x 500, moves by dx and ends at once.
    /// </summary>
    static void Drag(KScrollPage page, float dx)
    {
        var e = new PointerEventData(EventSystem.current) { position = new Vector2(500, 100) };
        page.OnBeginDrag(e);
        e.position += new Vector2(dx, 0);
        page.OnDrag(e);
        page.OnEndDrag(e);
    }

    [Fact]
    public void ScrollPageTestPreparesThePageInViewAndADragTurnsThePage()
    {
        var page = ScrollPage();
        // 162 item clones plus the template itself.
        Assert.Equal(162 + 1, page.transform.Find("mask/content").childCount);
        // Items 0 to 17 make up page 0, so 18 items fill a page.
        Assert.True(Prepared(page, 0) && Prepared(page, 17));
        Assert.False(Prepared(page, 18));
        // 162 items of 119 px in a 1000 px view: a drag of 6800 px is 37% of the way, nearest to page 3 of 0..8.
        Drag(page, -6800);
        Assert.Equal(3, page.CurrentPage);
        // Page 3 covers items 3×18 = 54 through 71, and page 0's items are let go.
        Assert.True(Prepared(page, 54) && Prepared(page, 71));
        Assert.False(Prepared(page, 0) || Prepared(page, 17));
    }

    [Fact]
    public void AShortDragSnapsBackToThePageItLeft()
    {
        var page = ScrollPage();
        // A drag of 900 px is too short to reach page 1, so the page snaps back to 0.
        Drag(page, -900);
        Assert.Equal(0, page.CurrentPage);
        Assert.Equal(0f, page.horizontalNormalizedPosition);
    }
}
