/*
 * Fires the camera animator's "shake" or "lesser_shake" trigger.
 */
using UnityEngine;
public class shake : MonoBehaviour
{
    public Animator camAnim;
    public void CamShake(){
        camAnim.SetTrigger("shake");
    }

        public void LessCamShake(){
        camAnim.SetTrigger("lesser_shake");
    }

    
}
