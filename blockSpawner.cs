/*
 * Exposes an integer floor setting in the inspector; its Start, Spawn and Main methods have empty
 * bodies.
 */
using UnityEngine;

[System.Serializable]
    public class blockSpawner : MonoBehaviour
    {
        public int floor = 0;
        
        public virtual   void  Start (  ){
        }
        
        public virtual   void  Spawn (  ){
        }
        
        public virtual   void  Main (  ){
        }

    }
