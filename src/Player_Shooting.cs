/*
 * Fires the player's two guns: FixedUpdate polls Fire1 and Fire2, and each gun keeps its own
 * next-shot time, so the two cool down independently. Shoot1 and Shoot2 dispatch on the gun's
 * selected projectile type, spawn that prefab at a fire point, set its damage and push it forward.
 * Pickups switch types through the SetActiveGun methods, and powerup effects raise per-gun fire
 * rate and damage through the getters and setters.
 */
using UnityEngine;
public class Player_Shooting : MonoBehaviour
{
	public enum ActiveGun1
	{
		Bullet,
		MoonBlast,
		ShockBubble
	}
	public enum ActiveGun2
	{
		Bullet,
		MoonBlast,
		ShockBubble
	}
	public Transform firePoint1;
	public Transform firePoint2;
	public Transform firePoint3;
	public GameObject bulletPrefab;
	public GameObject moonBlastPrefab;
	public GameObject shockBubblePrefab;
	/// <summary>
	/// Both guns start as Bullet, since an unassigned enum field holds its first value.
	/// </summary>
	private ActiveGun1 gun1;
	private ActiveGun2 gun2;
	/// <summary>
	/// Base stats per projectile type; a shot's damage is the gun's bonus plus the type's base
	/// damage, and the type's base fire rate is copied into the gun's rate when the type is
	/// selected.
	/// </summary>
	private float moonBlastFireRate = 0.5f;
	private float moonBlastForce = 5f;
	private float moonBlastDamage = 3f;
	private float bulletFireRate = 1f;
	private float bulletForce = 20f;
	private float bulletDamage = 1f;
	private float shockBubbleFireRate = 10f;
	private float shockBubbleDamage = 0.5f;
	/// <summary>
	/// Time.time after which each gun may fire again; both start at zero, so the first press fires
	/// at once.
	/// </summary>
	private float nextTimeFire1;
	private float nextTimeFire2;
	private float shockBubbleForce;
	/// <summary>
	/// Added to every projectile's impulse; it starts at zero.
	/// </summary>
	private float force;
	/// <summary>
	/// Shots per second for each gun; the SetActiveGun methods overwrite this with the selected
	/// type's base rate, which drops any amount a buff added earlier.
	/// </summary>
	private float gun1FireRate = 1f;
	private float gun2FireRate = 1f;
	/// <summary>
	/// Extra shots per second on top of the gun rate; zero unless SetFireRate1 or SetFireRate2 is
	/// called.
	/// </summary>
	private float fireRate1;
	private float fireRate2;
	/// <summary>
	/// Per-gun damage bonus added to the projectile's base damage; DamageBuff raises both.
	/// </summary>
	private float damage1;
	private float damage2;
	/// <summary>
	/// Seconds between shots, the reciprocal of the summed rates: a bullet at rate 1 waits 1
	/// second, a moon blast at 0.5 waits 2, a shock bubble at 10 waits 0.1.
	/// </summary>
	private float activeFireRate1;
	private float activeFireRate2;
	private void Start()
	{
		activeFireRate1 = 1f / (fireRate1 + gun1FireRate);
		activeFireRate2 = 1f / (fireRate2 + gun2FireRate);
	}
	private void FixedUpdate()
	{
		// Recomputed every step so buffs and weapon switches apply to the next shot; values
		// written through SetActiveFireRate1 or 2 are replaced here.
		activeFireRate1 = 1f / (fireRate1 + gun1FireRate);
		activeFireRate2 = 1f / (fireRate2 + gun2FireRate);
		// The next-shot time is set before shooting, so holding the button fires once per
		// cooldown; as this runs in FixedUpdate, a cooldown shorter than the fixed step still
		// allows only one shot per step.
		if (Input.GetButton("Fire1") && Time.time > nextTimeFire1)
		{
			nextTimeFire1 = Time.time + activeFireRate1;
			Shoot1();
		}
		if (Input.GetButton("Fire2") && Time.time > nextTimeFire2)
		{
			nextTimeFire2 = Time.time + activeFireRate2;
			Shoot2();
		}
	}
	/// <summary>
	/// Shoot1 and Shoot2 differ only in reading gun1 or gun2, so the two buttons can hold different
	/// projectile types.
	/// </summary>
	private void Shoot1()
	{
		switch (gun1)
		{
		case ActiveGun1.Bullet:
			ShootBullet1();
			break;
		case ActiveGun1.MoonBlast:
			ShootMoonBlast1();
			break;
		case ActiveGun1.ShockBubble:
			ShootShockBubble1();
			break;
		}
	}
	private void Shoot2()
	{
		switch (gun2)
		{
		case ActiveGun2.Bullet:
			ShootBullet2();
			break;
		case ActiveGun2.MoonBlast:
			ShootMoonBlast2();
			break;
		case ActiveGun2.ShockBubble:
			ShootShockBubble2();
			break;
		}
	}
	/// <summary>
	/// Bullets and moon blasts spawn at their gun's own fire point, get one impulse along its up
	/// axis, and are removed after 10 seconds if they hit nothing.
	/// </summary>
	private void ShootBullet1()
	{
		GameObject bullet = Instantiate(bulletPrefab, firePoint1.position, firePoint1.rotation);
		bullet.GetComponent<Bullet_>().damage = damage1 + bulletDamage;
		bullet.GetComponent<Rigidbody2D>().AddForce(firePoint1.up * (bulletForce + force), ForceMode2D.Impulse);
		Destroy(bullet, 10f);
	}
	private void ShootBullet2()
	{
		GameObject bullet = Instantiate(bulletPrefab, firePoint2.position, firePoint2.rotation);
		bullet.GetComponent<Bullet_>().damage = damage2 + bulletDamage;
		bullet.GetComponent<Rigidbody2D>().AddForce(firePoint2.up * (bulletForce + force), ForceMode2D.Impulse);
		Destroy(bullet, 10f);
	}
	private void ShootMoonBlast1()
	{
		GameObject moonBlast = Instantiate(moonBlastPrefab, firePoint1.position, firePoint1.rotation);
		moonBlast.GetComponent<MoonBlast_>().damage = damage1 + moonBlastDamage;
		moonBlast.GetComponent<Rigidbody2D>().AddForce(firePoint1.up * (moonBlastForce + force), ForceMode2D.Impulse);
		Destroy(moonBlast, 10f);
	}
	private void ShootMoonBlast2()
	{
		GameObject moonBlast = Instantiate(moonBlastPrefab, firePoint2.position, firePoint2.rotation);
		moonBlast.GetComponent<MoonBlast_>().damage = damage2 + moonBlastDamage;
		moonBlast.GetComponent<Rigidbody2D>().AddForce(firePoint2.up * (moonBlastForce + force), ForceMode2D.Impulse);
		Destroy(moonBlast, 10f);
	}
	/// <summary>
	/// Shock bubbles use the shared third fire point for either gun, get no impulse, and last half
	/// a second.
	/// </summary>
	private void ShootShockBubble1()
	{
		GameObject shockBubble = Instantiate(shockBubblePrefab, firePoint3.position, firePoint3.rotation);
		shockBubble.GetComponent<ShockBubble_>().damage = damage1 + shockBubbleDamage;
		Destroy(shockBubble, 0.5f);
	}
	private void ShootShockBubble2()
	{
		GameObject shockBubble = Instantiate(shockBubblePrefab, firePoint3.position, firePoint3.rotation);
		shockBubble.GetComponent<ShockBubble_>().damage = damage2 + shockBubbleDamage;
		Destroy(shockBubble, 0.5f);
	}
	/// <summary>
	/// Selecting a type also resets that gun's fire rate to the type's base rate.
	/// </summary>
	public void SetActiveGun1Bullet()
	{
		gun1 = ActiveGun1.Bullet;
		SetGun1FireRate(bulletFireRate);
	}
	public void SetActiveGun2Bullet()
	{
		gun2 = ActiveGun2.Bullet;
		SetGun2FireRate(bulletFireRate);
	}
	public void SetActiveGun1MoonBlast()
	{
		gun1 = ActiveGun1.MoonBlast;
		SetGun1FireRate(moonBlastFireRate);
	}
	public void SetActiveGun2MoonBlast()
	{
		gun2 = ActiveGun2.MoonBlast;
		SetGun2FireRate(moonBlastFireRate);
	}
	public void SetActiveGun1ShockBubble()
	{
		gun1 = ActiveGun1.ShockBubble;
		SetGun1FireRate(shockBubbleFireRate);
	}
	public void SetActiveGun2ShockBubble()
	{
		gun2 = ActiveGun2.ShockBubble;
		SetGun2FireRate(shockBubbleFireRate);
	}
	public float GetBulletDamage()
	{
		return bulletDamage;
	}
	public void SetBulletDamage(float amount)
	{
		bulletDamage = amount;
	}
	public float GetMoonBlastDamage()
	{
		return moonBlastDamage;
	}
	public void SetMoonBlastDamage(float amount)
	{
		moonBlastDamage = amount;
	}
	public float GetFireRate1()
	{
		return fireRate1;
	}
	public void SetFireRate1(float amount)
	{
		fireRate1 = amount;
	}
	public float GetFireRate2()
	{
		return fireRate2;
	}
	public void SetFireRate2(float amount)
	{
		fireRate2 = amount;
	}
	public float GetActiveFireRate1()
	{
		return activeFireRate1;
	}
	public void SetActiveFireRate1(float amount)
	{
		activeFireRate1 = amount;
	}
	public float GetActiveFireRate2()
	{
		return activeFireRate2;
	}
	public void SetActiveFireRate2(float amount)
	{
		activeFireRate2 = amount;
	}
	public float GetGun1FireRate()
	{
		return gun1FireRate;
	}
	/// <summary>
	/// AttackSpeedBuff reads this value and writes it back raised by its amount.
	/// </summary>
	public void SetGun1FireRate(float amount)
	{
		gun1FireRate = amount;
	}
	public float GetGun2FireRate()
	{
		return gun2FireRate;
	}
	public void SetGun2FireRate(float amount)
	{
		gun2FireRate = amount;
	}
	public float GetGun1Damage()
	{
		return damage1;
	}
	public void SetGun1Damage(float amount)
	{
		damage1 = amount;
	}
	public float GetGun2Damage()
	{
		return damage2;
	}
	public void SetGun2Damage(float amount)
	{
		damage2 = amount;
	}
}
