/*
 * Object pool whose Pop and Push lock on the pool instance around the stack. The constructor fills
 * the pool with poolSize reset objects, and Push resets each object before storing it, so popped
 * objects are always in their reset state.
 */
using System;
using System.Collections.Generic;

/// <summary>
///     线程安全的对象池
/// </summary>
public sealed class LockedPool<T> where T : ILockedPoolElement, new()
{
    private Stack<T> m_Pools;
    private int m_PoolSize = 0;

    public LockedPool(int poolSize)
    {
        m_Pools = new Stack<T>(poolSize);
        this.m_PoolSize = poolSize;

        for (int i = 0; i < poolSize; i++)
        {
            T newT = new T();
            newT.Reset();

            m_Pools.Push(newT);
        }
    }

    /// <summary>
    /// 弹出一个对象
    /// </summary>
    public T Pop()
    {
        T pT;
        lock (this)
        {
            if (m_Pools.Count <= 0)
            {
                Resize();
            }
            pT = m_Pools.Pop();
        }
        return pT;
    }

    /// <summary>
    ///     压入一个对象
    /// </summary>
    public void Push(T t)
    {
        if (t != null)
        {
            t.Reset();
            lock (this)
            {
                m_Pools.Push(t);
            }
        }
    }
    
    /// <summary>
    /// Runs only under Pop's lock when the stack is empty. It adds half the current size, at least
    /// one, and grows m_PoolSize accordingly; starting from 10, the growth steps are 5 and then 7.
    /// </summary>
    private void Resize()
    {
        int cnt = this.m_PoolSize / 2;
        if (cnt <= 0)
        {
            cnt = 1;
        }
        for (int i = 0; i < cnt; i++)
        {
            T newT = new T();
            newT.Reset();

            m_Pools.Push(newT);
        }
        this.m_PoolSize += cnt;
    }
}
