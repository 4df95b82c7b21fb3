using UnityEngine;

public class MonsterCorpseRemover : MonoBehaviour {

	Rigidbody2D Cialo;
	CircleCollider2D Kolider;

	float CurrentTime;
	float TimeToDestroy = 15;
	// Use this for initialization
	void Start () {
		CurrentTime = 0;
		
		Cialo = gameObject.GetComponent<Rigidbody2D>();
		Kolider = gameObject.GetComponent<CircleCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		CurrentTime += Time.deltaTime;
		if(CurrentTime >= TimeToDestroy)
		{
			Destroy(Cialo);
			Destroy(Kolider);
			Destroy(this);
		}
	}
}
