/*
 * Each time this object is enabled, it deactivates the assigned blockTut object; Main does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
    public class blockTutOff : MonoBehaviour
    {
        public GameObject blockTut;
        
        public virtual   void  OnEnable (  )
        {
            blockTut.SetActive(false);
        }
        
        public virtual   void  Main (  ){
        }

    }
