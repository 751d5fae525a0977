/*
 * Drives a camera that follows the keeper and aims at a point beyond the kicker. Start looks up
 * the scene objects by path, replacing any values assigned to the public fields. It also builds a
 * three-state StateArray: Init leads to Counter, and Counter and Clock alternate. Each state's
 * exit condition is the axis quaternion's y magnitude dropping below 0.7. Each frame, Update steps
 * the state machine and then repositions the axis and camera directly.
 */
using UnityEngine;

public class CerCamera : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Kicker = GameObject.Find( "kicker/Bip001" ).gameObject;
		kickCerCamera = GameObject.Find( "CerAxis/DefCamera" ).camera;
		keeper = GameObject.Find( "keeper/Bip001" ).gameObject;
		CerCamAxis = GameObject.Find( "CerAxis" ).gameObject;
		
		mStateCere = new StateArray();
		mRotSpeed = 1.2f;
				
		mStateCere.AddAMember("Init",4f,"Normal");        
        mStateCere.AddExitCondition(
                () => {
                    return Mathf.Abs(CerCamAxis.transform.rotation.y) < 0.7f;
                }
            );
		// 시계 반대 방향
		mStateCere.AddAMember("Clock",0.5f,"Normal");
		// The Clock and Counter entry actions only set mRotSpeed, and Update never reads that
		// value.
		mStateCere.AddEntryAction(
				() => {
				mRotSpeed = 1.2f;
				}
			);
		mStateCere.AddExitCondition(
                () => {
                    return Mathf.Abs(CerCamAxis.transform.rotation.y) < 0.7f;
                }
            );
		
		// 시계 방향
		mStateCere.AddAMember("Counter",0.5f,"Normal");
		mStateCere.AddEntryAction(
				() => {
				mRotSpeed = -0.85f;
				}
			);
		mStateCere.AddExitCondition(
                () => {
                    return Mathf.Abs(CerCamAxis.transform.rotation.y) < 0.7f;
                }
            );
		
		mStateCere.SetNextStateOf("Init","Counter");
		mStateCere.SetNextStateOf("Clock","Counter");
		mStateCere.SetNextStateOf("Counter","Clock");
			
		mStateCere.SetStateWithNameOf("Init");
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		mStateCere.DoAction();
		
		// The axis sits at the keeper's x, half a unit further along z, at a fixed height.
		CerCamAxis.transform.position = new Vector3( keeper.transform.position.x ,0.50896204f,keeper.transform.position.z + 0.5f );		
		// The camera aims at a fixed-height point 4 units along z from the kicker.
		kickCerCamera.transform.LookAt(new Vector3(Kicker.transform.position.x,-1.491038f,Kicker.transform.position.z+4.0f));		
		// The yaw is the camera quaternion's y component scaled by 100. For example, a y of 0.3
		// gives 30 degrees.
		CerCamAxis.transform.eulerAngles = new Vector3( 0,kickCerCamera.transform.rotation.y * 100f , 0);	
	}
	
	
	public GameObject CerCamAxis;
	public GameObject keeper;
	public GameObject Kicker;
	public Camera kickCerCamera;
	
	StateArray mStateCere;	
	float mRotSpeed;
	
}
