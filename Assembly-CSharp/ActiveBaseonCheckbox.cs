/*
 * Mirrors the UICheckbox on the same object onto the objs list. Each state change either toggles
 * the objects active or, when isAlpha is set, fades their child widgets between alpha 1 and 0
 * through DHUtils.
 */
using UnityEngine;

[RequireComponent(typeof(UICheckbox))]
[AddComponentMenu("NGUI/DH/ActiveBaseonCheckbox")]
public class ActiveBaseonCheckbox : MonoBehaviour {
        
        private UICheckbox checkbox;
        public GameObject[] objs;
        public bool isAlpha;
        // Use this for initialization
        void Awake () {
                checkbox = GetComponent<UICheckbox>();
                checkbox.onStateChange += checkboxChanged;      
        }
        
        // Update is called once per frame
        void Update () {
                
                
        }
        
        /// <summary>
        /// Runs on every state change through the subscription made in Awake. Checked means active
        /// or alpha 1; unchecked means inactive or alpha 0.
        /// </summary>
        void checkboxChanged(bool isChecked){
                for(int i = 0; i < objs.Length; i++){
                        if(!isAlpha){
                                objs[i].SetActive(isChecked);
                        } else {
                                DHUtils.setAlphaWidgetsInChildren(objs[i], isChecked ? 1 : 0);
                        }
                }
        }
}
