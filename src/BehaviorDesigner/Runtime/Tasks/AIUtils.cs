/*
 * Declares an empty class in the tasks namespace with no members.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;



namespace BehaviorDesigner.Runtime.Tasks
{
    public class AIUtils
    {
       
    }
}
