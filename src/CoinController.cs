/*
 * A spinning coin pickup. Each enable picks a random spin speed and re-arms the collider and
 * visual. A Player-layer hit adds to the saved coin count and to the run's score and coin tally,
 * plays the sound, hides the coin and runs the HUD coin animation if a running panel exists.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {

	public float score;
    public GameObject coinObj;

    private float rotateSpeed;
    public float minRotateSpeed = 2;
    public float maxRotateSpeed = 5;

	void Update () {
        transform.RotateAround(Vector3.up, rotateSpeed*Time.deltaTime);
	}

    void OnEnable()
    {
        rotateSpeed = Random.Range(minRotateSpeed, maxRotateSpeed);
        GetComponent<Collider>().enabled = true;
        coinObj.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        //碰撞检测直接进来
        if(other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Data.Self.CurrentCoin++;
            MotorbikeSimu.self.m_Attribute.score += score;
            MotorbikeSimu.self.m_Attribute.coin++;
            SoundManager.self.CoinSound();
            //行为： 播动画-->消失
            GetComponent<Collider>().enabled = false;
            coinObj.SetActive(false);

            if (RunningPanel.self != null)
            {
                RunningPanel.self.CoinAnimation();
            }

        }
    }
}
