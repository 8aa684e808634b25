using UnityEngine;
public class Player_Movement : MonoBehaviour
{
	public Rigidbody2D rb;
	public Camera cam;
	public Vector2 movement;
	public Vector2 mousePos;
	[SerializeField]
	public float moveSpeed = 2f;
	private void Update()
	{
		movement.x = Input.GetAxisRaw("Horizontal");
		movement.y = Input.GetAxisRaw("Vertical");
		// Input is read in Update so no key or mouse change is missed between physics steps.
		mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
	}
	private void FixedUpdate()
	{
		rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
		Vector2 vector = mousePos - rb.position;
		// Converts radians to degrees and subtracts 90 so the sprite's up axis faces the mouse.
		float num = Mathf.Atan2(vector.y, vector.x) * 57.29578f - 90f;
		rb.rotation = num;
	}
	public void SpeedUp(float amount)
	{
		moveSpeed += amount;
	}
}
