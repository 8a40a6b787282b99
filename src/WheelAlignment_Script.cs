/*
 * Moves a visual wheel to match its WheelCollider each frame. A raycast down from the collider
 * centre over suspension plus radius places the wheel one radius above the hit, or at full
 * suspension drop when nothing is hit. Rotation combines the collider's rotation, steer angle and
 * accumulated spin, and strong sideways slip spawns SlipPrefab at the contact point.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    float RotationValue = 0.0f;

    public void Update()
    {

        RaycastHit Hit = new RaycastHit();

        Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        if (Physics.Raycast(ColliderCenterPoint, -CorrespondingCollider.transform.up, out Hit,
             CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
        {
            transform.position = Hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
        }
        else
        {
            transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
        }


        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        // rpm times 6 degrees per second; example: 100 rpm over 0.02 seconds adds 12 degrees.
        RotationValue += CorrespondingCollider.rpm * (360 / 60) * Time.deltaTime;

        WheelHit CorrespondingGroundHit = new WheelHit();
            CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
            // A new SlipPrefab instance is created on each frame the slip stays above 2.
            if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 2.0f && SlipPrefab)
            {
                Object.Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
            }
    }
}
