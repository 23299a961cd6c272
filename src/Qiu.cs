/*
 * Runs one launched ball. FaShe or a skill method sets its velocity. Update removes it when it
 * leaves the screen or explodes it when it stalls, and baozha destroys bricks within 55 units. On
 * hitting the ground it stores its x as the cannon's next position.
 */
using UnityEngine;

public class Qiu : MonoBehaviour {
	public int speed=20;
	public GameObject effect;
	bool isFaShe=false;
	public int defen=1;
	public int jinbi=1;
	public int indexNum=1;
	Vector2 qiuVec = Vector2.zero;
	Vector3 lastVect=Vector3.zero;
	bool isInv;
	Vector3 jiluVect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 v=transform.localPosition;
		if (v.z!=0) {
			transform.localPosition=new Vector3(v.x,v.y,0);
		}
		// Outside x ±740 or y ±460, the ball stops and is destroyed.
		if (v.x > 740 || v.x < -740 || v.y < -460 || v.y > 460) {
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			Destroy (gameObject);
			return;
		}
		// After a frame of moving under 4 units, the previous position is saved. A second later,
		// setInvoke explodes the ball unless its latest position is at least 4 units from there.
		if (Vector3.Distance(lastVect,v)<4 && !isInv) {
			isInv=true;
			jiluVect=lastVect;
			Invoke("setInvoke",1);
		}else{
			lastVect=v;
			
		}

	}
	void setInvoke(){
		isInv=false;
		if (Vector3.Distance(jiluVect,lastVect)<4) {
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			baozha();
			CancelInvoke("setInvoke");
		}
	}
	public void baozha(){
		GameObject effect1=Instantiate(effect);
		effect1.transform.parent=gameObject.transform.parent;
		effect1.transform.localPosition=transform.localPosition;
		effect1.transform.localScale=Vector3.one;
		GameObject[] g = GameObject.FindGameObjectsWithTag ("zhuan");
		for (int i = 0; i < g.Length; i++) {
			// Adding the parent's local position puts the brick in the same space as this ball's
			// localPosition.
			Vector3 v=g[i].transform.localPosition+g[i].transform.parent.localPosition;
			if (Vector3.Distance(transform.localPosition,v)<55 && g[i].GetComponent<Zhuan>()!=null) {
				g [i].GetComponent<Zhuan> ().destoryObj ();
			}
		}
		Destroy (gameObject);
	}
	public void FaShe(){
		float a = GameObject.FindGameObjectWithTag ("Player").transform.rotation.eulerAngles.z;
		a = Mathf.Deg2Rad * a;
		// At angle 0 velocity is (0, speed), straight up; at 30 it is (-0.5, 0.87)·speed.
		GetComponent<Rigidbody2D>().velocity=new Vector2(-Mathf.Sin(a),Mathf.Cos(a))*speed;
		isFaShe=true;
	}
	public void jiNeng(){
		float a = GameObject.FindGameObjectWithTag ("Player").transform.rotation.eulerAngles.z;
		a=Random.Range (-15, 15);
		GetComponent<Rigidbody2D>().velocity=new Vector2(-Mathf.Sin(a/10),Mathf.Cos(a/10))*speed;
		isFaShe=true;
	}
	public void jiNeng2(){
		float a = GameObject.FindGameObjectWithTag ("Player").transform.rotation.eulerAngles.z;
		a=Random.Range (-4, 4);
		GetComponent<Rigidbody2D>().velocity=new Vector2(-Mathf.Sin(a),Mathf.Cos(a))*speed;
		isFaShe=true;
	}
	void OnCollisionEnter2D(Collision2D other){
			GetComponent<AudioSource>().Play();
		if (other.collider.tag=="diMian" && isFaShe) {
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GameObject.FindGameObjectWithTag("Player").GetComponent<Pao>().overVector=transform.localPosition.x;
			Destroy(gameObject);
		}
		if (other.collider.tag=="qiu") {
			Vector2 v=GetComponent<Rigidbody2D>().velocity;
			// If |vx|+|vy| leaves 13..17 after a ball-to-ball hit, this solves for x,y so that
			// |vx+x|+|vy+y| equals 13 in the same direction.
			if (Mathf.Abs(v.x)+Mathf.Abs(v.y)<13 || Mathf.Abs(v.x)+Mathf.Abs(v.y)>17) {
				// Example: v=(6,2) gives s=8, x=3.75 and y=1.25, so the new velocity is
				// (9.75,3.25), summing to 13.
				float s=Mathf.Abs(v.x)+Mathf.Abs(v.y);
				float y=(13*v.y-v.y*s)/s;
				float x=(13*v.x-v.x*s)/s;
				GetComponent<Rigidbody2D>().velocity=new Vector2(v.x+x,v.y+y);
			}
		}
	}
}
