/*
 * Conveyor trigger. When the Role collider enters, the player is put into elevator mode, turned to
 * face index_dir, parented to this conveyor and snapped to the height of the conveyor's first
 * child. While it stays, PlayerController moves it by DirSpeed on every trigger-stay call. Leaving
 * calls ExitElevator.
 */
using UnityEngine;

public class Convey : MonoBehaviour {

    public ConveyDir index_dir;
    private Vector3 heroPos;
    public float DirSpeed = 0.8f;
    private void Awake(){
        // The reference height is taken once, from the first child's local position.
        heroPos = transform.GetChild(0).transform.localPosition;
        
    }
	void OnTriggerEnter2D(Collider2D _object)
    {
	    if (_object.tag=="Role")
        {
            PlayerController._instance.StandOnElevator();
            AdjustmentPlayerPosition(_object);
        }
	}

    void OnTriggerStay2D(Collider2D _object){
        if (_object.tag == "Role")
        {
            PlayerController._instance.MoveOnConvey(DirSpeed);
             //角色开始移动
        }
    }
	
	void OnTriggerExit2D (Collider2D _object) {
        if (_object.tag == "Role")
        {
            PlayerController._instance.ExitElevator();
        }
	}

    private void  AdjustmentPlayerPosition(Collider2D object_){
        switch (index_dir)
        {
            case ConveyDir.RIGHT_DIR:
                PlayerController._instance.isRight=true;
                object_.transform.rotation = Quaternion.Euler(0, 0, 0);
                // After parenting, localPosition is measured from the conveyor, so setting y to
                // heroPos.y places the player on the belt while keeping its x and z.
                object_.transform.parent = transform;
                object_.transform.localPosition = new Vector3(object_.transform.localPosition.x, heroPos.y, object_.transform.localPosition.z);
                break;
            case ConveyDir.LEFT_DIR:
                PlayerController._instance.isRight=false;
                // A 180-degree turn about y makes the player face left.
                object_.transform.rotation = Quaternion.Euler(0, 180, 0);
                object_.transform.parent = transform;
                object_.transform.localPosition = new Vector3(object_.transform.localPosition.x, heroPos.y, object_.transform.localPosition.z);
                break;
        }
    }

}
