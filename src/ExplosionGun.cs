/*
 * Self-destroying projectile: it removes itself after a delay, or on touching a matching target or
 * ground-tagged object. On a target hit it sends its damage through HealthManage, spawns the
 * explosion at its position and destroys itself. Player hits while the gun name is RPG also
 * increment a saved counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class  ExplosionGun : MonoBehaviour {

	public  GameObject Explosion; 
	public  TargetSide Olaviyat;
	public enum TargetSide {Player,Enemy};
	public  float GhodratTirHealth;
	public string SetGunName;


	IEnumerator Start () 
	{
		// The lifetime is 70 times the first frame's delta time, so it varies with frame rate. For
		// example, at 0.02 s per frame it lasts 1.4 s.
		yield return new WaitForSeconds(Time.deltaTime*70);
		Destroy(gameObject);
	}
	void OnTriggerEnter (Collider other)
	{ 
		if((Olaviyat == TargetSide.Enemy)&&(other.GetComponent<Collider>().tag == "EnemyCharacter"))
		{ 
			other.GetComponent<Collider>().SendMessage("HealthManage",GhodratTirHealth);
			Instantiate(Explosion, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if((Olaviyat == TargetSide.Player)&&(other.GetComponent<Collider>().tag == "Player"))
		{ 
			if(SetGunName == "RPG") 
			{PlayerPrefs.SetInt("RPGDeadEnemy",PlayerPrefs.GetInt("RPGDeadEnemy")+1);} 
			other.GetComponent<Collider>().SendMessage("HealthManage",GhodratTirHealth);
			Instantiate(Explosion, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if(other.GetComponent<Collider>().tag == "Zamin")
		{
			Instantiate(Explosion, gameObject.transform.position, Quaternion.identity);
			Destroy (gameObject);
		}

	}


}
