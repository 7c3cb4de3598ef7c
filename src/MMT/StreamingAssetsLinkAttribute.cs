/*
 * A property attribute that holds a type and a label, both set once in the constructor, for a
 * property drawer to read.
 */
using System;
using UnityEngine;

namespace MMT
{
    public class StreamingAssetsLinkAttribute : PropertyAttribute 
    {
        public Type LinkType { get; private set; } 
        public string Label { get; private set; }

        // 构造函数            
        public StreamingAssetsLinkAttribute(Type a_type, string a_label) 
        {                 
            LinkType = a_type;                 
            Label = a_label;        
        } 
    }
}
