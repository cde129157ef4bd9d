/*
 * Maps touches on an on-screen button to bike controls. The action chosen in the inspector picks
 * which BikeController method runs: a do-method on pointer down and the matching stop-method on
 * pointer up, so holding the button keeps that control going until release. The controller is
 * looked up again on every event, from the object tagged "bikebody", rather than being cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControlButtonScript : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{

    /// <summary>
    /// Each value pairs one do-method with one stop-method, so a new value needs a case in both
    /// switches, or pressing that button does nothing.
    /// </summary>
    public enum myAction
    {
        leanBack,
        LeanForward,
        Brake,
        Accelerate,
        moveBack
    }
    ;
    public myAction action;

    public void OnPointerDown(PointerEventData eventData)
    {
        // FindWithTag gives null when no object carries the tag, so the bike must be in the scene
        // before any button is pressed.
        switch (action)
        {
            case myAction.leanBack:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doLeanBack();
                break;
            case myAction.LeanForward:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doLeanForward();
                break;
            case myAction.Brake:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doBrake();
                break;
            case myAction.Accelerate:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doAccelerate();
                break;
            case myAction.moveBack:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doMoveBack();
                break;
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        switch (action)
        {
            case myAction.leanBack:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopLeanBack();
                break;
            case myAction.LeanForward:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopLeanForward();
                break;
            case myAction.Brake:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopBrake();
                break;
            case myAction.Accelerate:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopAccelerate();
                break;
            case myAction.moveBack:
                GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopMoveBack();
                break;
        }

    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
