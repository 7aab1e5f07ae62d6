/*
 * Runs one enemy: on start it takes a random material, faces the player and fills its health
 * slider, then koliderAc enables its collider and sends it toward the player, a "Stop" trigger
 * switches it to attacking, and damage drains health until a single death report and delayed
 * removal.
 */
using UnityEngine;
using UnityEngine.AI;
using System;
using UnityEngine.UI;
public class Enemy:MonoBehaviour
{
	NavMeshAgent agent;
	Animator anim;
	public GameObject karakter;
	public Material[] mat;
	public float can;
	bool canli;
	public Transform player;
	public Slider canslider;
	float vurusgucu;


	void Start()
	{
		
		can = 100;
		agent = GetComponent<NavMeshAgent>();
		GetComponent<CapsuleCollider>().enabled = false;
		canli = true;
		anim = GetComponent<Animator>();
		
		// The int Range excludes its max, so any mat index can be picked.
		int random = UnityEngine.Random.Range(0,mat.Length);
		karakter.GetComponent<SkinnedMeshRenderer>().material=mat[random];
		
		
		
		player = GameObject.FindWithTag("Player").transform;

		canslider.maxValue=can;
		canslider.value=can;
		
		transform.LookAt(player.position);
		// Damage per canDusur call, 0 if "zombiguc" was never saved.
		vurusgucu=PlayerPrefs.GetFloat("zombiguc");
	}
	
	public void CanKontrol(float dusur)
	{
		can-=dusur;
		anim.SetTrigger("Hit");
		canslider.value=can;
		if(can<=0)
		{
			Debug.Log("can dustu");
			can=0;
			
			canslider.value=can;
			// canli keeps further hits at zero health from reporting the death again.
			if(canli)
			{
				agent.Stop();
				canli=false;
				GameManager.gm.dusmanoldu();
				anim.SetBool("Die",true);
				GetComponent<CapsuleCollider>().enabled=false;
				Destroy(gameObject,5);
			}
		}
		
	}


	public void koliderAc()
	{
		GetComponent<CapsuleCollider>().enabled=true;
		int random = UnityEngine.Random.Range(1,3);
		anim.SetInteger("Walk",random);
		// Set once, to where the player stands now.
		agent.destination= player.position;
	}

    void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag=="Stop")
		{
			Debug.Log("playercollider");
			agent.Stop();
			int random = UnityEngine.Random.Range(1,3);
			anim.SetInteger("Walk",0);
			anim.SetInteger("Attack",random);
		}
	}
	
	public void canDusur()
	{
		GameManager.gm.canDusur(vurusgucu);
	}
}
