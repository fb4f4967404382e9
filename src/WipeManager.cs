/*
 * Spends one wipe charge and instantiates the Wipe prefab from Resources under the object tagged
 * WipeParent, triggered by the UseWipe input action or a direct UserWipe call.
 */
using UnityEngine;

public class WipeManager : MonoBehaviour
{
    private Controls _controls;

    private Object wipe;
    





    private void Awake()
    {
        _controls = new Controls();
        // The handler is attached once here; OnEnable and OnDisable only switch the action map on
        // and off.
        _controls.CatchCandy.UseWipe.performed += ctx => UserWipe();




        wipe = Resources.Load("Wipe");
    }

    private void OnEnable()
    {
        _controls.Enable();
    }

    private void OnDisable()
    {
        _controls.Disable();
    }

    public void UserWipe()
    {

        // Needs at least one charge, a running game and a time scale other than 0; the charge is
        // spent before Wipe repeats the game-over and pause checks.
        if(GameManager.Instance.wipes >= 1 && !GameManager.Instance.GameOver && Time.timeScale != 0)
        {
            Debug.Log("waaa");
            GameManager.Instance.wipes--;
            Wipe();
        }
       
    }

    private void Wipe()
    {
        Debug.Log(GameManager.Instance.wipes);

        if (GameManager.Instance.GameOver)
        {
            return;
        }
        if (Time.timeScale == 0)
        {
            return;
        }
        
        GameObject wipeParent = GameObject.FindGameObjectWithTag("WipeParent");
       

      


        
        Instantiate(wipe as GameObject, wipeParent.transform);
    }
}
