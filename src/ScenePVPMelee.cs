/*
 * Sets up a melee PVP scene that keeps no team state. After the base scene setup, it resets
 * EntityFovManager and rebuilds the EntityManager grid from the Wall and Grass objects under the
 * scene's SceneEntityIniter. The listener and teardown overrides only forward to the base class,
 * and OnTick counts frames until m_isFinal is set.
 */
using Engine;
using Sproto;
using SprotoType;
using UnityEngine;


/// <summary>
/// 混战
/// </summary>
public class ScenePVPMelee : SceneServerCtrl
{
    public static float CellSize = 2;
    public static int Cols = 16;
    public static int Rows = 16;
    public ScenePVPMelee()
        : base()
    {

    }

    protected override void InitObjectInScene()
    {
        base.InitObjectInScene();
        // Logged at error level, so it shows among errors on every initialisation.
        UnityEngine.Debug.LogError("InitObjectInScene Melee");
        // The grid is built after the base setup has run.
        InitGridGo();
    }

    public virtual void InitGridGo()
    {
        EntityFovManager.Instance.Clear();

        // With no SceneEntityIniter in the scene, the fov state stays cleared and no grid is
        // built.
        SceneEntityIniter entityIniter = GameObject.FindObjectOfType<SceneEntityIniter>();
        if (null != entityIniter)
        {
            EntityFovManager.Cols = entityIniter.Cols;
            EntityFovManager.Rows = entityIniter.Rows;
            EntityFovManager.CellSize = entityIniter.CellSize;

            EntityManager.Instance.InitGridGo(entityIniter.Cols, entityIniter.Rows);
            InitSceneGrid(entityIniter.transform);
        }
    }
    /// <summary>
    /// Depth-first: a node named with Wall or Grass registers its direct children at their world
    /// positions and stops there, while any other node recurses into its children.
    /// </summary>
    void InitSceneGrid(Transform parent)
    {
        if (parent.name.StartsWith("Wall"))
        {
            foreach (Transform trans in parent)
            {
                EntityManager.Instance.SetGridGo(trans.gameObject, trans.position);
            }
        }
        else if (parent.name.StartsWith("Grass"))
        {
            foreach (Transform trans in parent)
            {
                EntityManager.Instance.SetGridGo(trans.gameObject, trans.position);
            }
        }
        else
        {
            foreach (Transform childTrans in parent)
            {
                InitSceneGrid(childTrans);
            }
        }
    }

    protected override void AddListener()
    {
        base.AddListener();
    }
    protected override void RemoveListener()
    {
        base.RemoveListener();
    }

    private int _frame = 0;

    public override void OnTick(float dt)
    {
        base.OnTick(dt);
        if (m_isFinal)
        {
            return;
        }
        
        // Counts ticks only while m_isFinal is false.
        _frame++;
    }
    public override void destory()
    {
        base.destory();
    }
}
