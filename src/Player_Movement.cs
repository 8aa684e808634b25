/*
 * Reads input in Update and applies it in FixedUpdate: the rigidbody moves by the raw axis vector
 * times moveSpeed and turns to face the mouse.
 */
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
		mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
	}
	private void FixedUpdate()
	{
		rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
		Vector2 lookDirection = mousePos - rb.position;
		// Subtracting 90 degrees points the local up axis at the mouse; a cursor straight to the
		// right gives 0 - 90 = -90 degrees.
		rb.rotation = Mathf.Atan2(lookDirection.y, lookDirection.x) * Mathf.Rad2Deg - 90f;
	}
	public void SpeedUp(float amount)
	{
		moveSpeed += amount;
	}
}
