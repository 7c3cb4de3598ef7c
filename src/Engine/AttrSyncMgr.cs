/*
 * Queues attribute change reports and sends them to the server on the next late update. Push only
 * enqueues. OnTick, hooked to GlobalTimer's lateUpdate when the singleton is built, drains the
 * queue and sends one message per item. The singleton means every caller shares one queue.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using System;
using Engine.Utility;

namespace Engine
{
    /// <summary>
    /// One pending report, copied field by field into the outgoing message.
    /// </summary>
    public struct AttrChangeItem
    {
        public int gid;
        public int id;
        public float value;
        public int deltaHp;
        public int type;

        public override string ToString()
        {
            return string.Format("AttrChangeItem[gid {0}, id {1}, value {2}, deltaHp {3}, type {4}]", gid, id, value, deltaHp, type);
        }
    }

    public class AttrSyncMgr : Singleton<AttrSyncMgr>
    {
        Queue<AttrChangeItem> _list;

        public AttrSyncMgr()
        {
            _list = new Queue<AttrChangeItem>();

            SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate += OnTick;
        }

        /// <summary>
        /// Each item is also logged at error level through its ToString.
        /// </summary>
        public void Push(int gid, int id, float value, int deltaHp, int type)
        {
            AttrChangeItem item = new AttrChangeItem();
            item.gid = gid;
            item.id = id;
            item.value = value;
            item.deltaHp = deltaHp;
            item.type = type;
            _list.Enqueue(item);
            Debug.LogErrorFormat("AttrSyncMgr >>> {0}", item);
        }

        /// <summary>
        /// Sends everything queued since the last late update, one message per item with
        /// one-element lists and no merging. The narrowing casts wrap in C#'s default unchecked
        /// context: an id of 200 is sent as the sbyte -56, and types above 32767 wrap the same way
        /// as Int16.
        /// </summary>
        void OnTick(float dt)
        {
            while (_list.Count > 0)
            {
                AttrChangeItem item = _list.Dequeue();

                Proto_C2S_Scene_Judge_attr_change proto = new Proto_C2S_Scene_Judge_attr_change();
                proto.gid.Add(item.gid);
                proto.attrId.Add((sbyte)item.id);
                proto.attrVal.Add(item.value);
                proto.diffHP.Add(item.deltaHp);
                proto.itype.Add((Int16)item.type);
                NetManager.Instance.SendMessage(proto);
            }
        }
    }
}
