/*
 * Forwards drag start and end on this object to the level-select controller's paging handlers.
 */
using UnityEngine;

public class ScrollCheckPoint : MonoBehaviour {

    void OnDragStart()
    {
        SecondUIController._instance._DragStart();
    }
    void OnDragEnd()
    {
        SecondUIController._instance._DragEnd();
    }


}
