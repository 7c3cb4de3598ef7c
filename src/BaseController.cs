/*
 * Base class for singleton controllers in which each T derives from BaseController<T>, so every T
 * gets its own static instance. Create builds that instance by reflection through T's
 * parameterless constructor, and the constructor calls InitListeners so subclasses register their
 * listeners during construction. Instance and GetInstance only read the field; before Create has
 * run, they log a message and return null.
 */
using System;
using Engine;

public class BaseController<T> where T : BaseController<T>{
    private static T uniqueInstance;

    public BaseController(){
        // Constructing a second T directly only logs an error: the object is still built and its
        // listeners are initialised, while the static field keeps the first instance.
        if (BaseController<T>.uniqueInstance != null){
            Logger.LogError("This is Singleton:" + this.GetType().Name);
        }
        this.InitListeners();
    }

    public static T Instance{
        get{
            if (uniqueInstance == null){
                Logger.Log(typeof(T).Name + " 需要没有被Create");
            }
            return uniqueInstance;
        }
    }
    public static T GetInstance(){
        return BaseController<T>.Instance;
    }
    /// <summary>
    /// 创建单例
    /// </summary>
    public static void Create(){
        if (uniqueInstance == null){
            Type type = typeof(T);
            uniqueInstance = (T)System.Activator.CreateInstance(type);
        }
    }
    /// <summary>
    /// 初始化GameEvent
    /// </summary>
    protected virtual void InitListeners(){ }

    /// <summary>
    ///     添加Socket网络消息监听
    /// </summary>
    /// <param name="type">消息类型</param>
    /// <param name="callBack">监听操作</param>
    protected void AddSocketListener(string type, EventCallback<ProtoBase> callBack){ 
    }

    /// <summary>
    /// 移除Socket网络消息监听
    /// </summary>
    /// <param name="type">消息类型</param>
    protected void RemoveSocketListener(string type, EventCallback<ProtoBase> callBack){ 
    }
    /// <summary>
    /// 发送Socket消息
    /// </summary>
    /// <param name="msg">消息实体</param>
    protected void SendSocketMessage(ProtoBase msg){
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    public virtual void Dispose(){
    }
}
