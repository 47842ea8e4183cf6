/*
 * The catcher. Unless the game is finished, every object it touches is counted and then destroyed;
 * once the game is finished it hides the two flash objects and ignores the hit. An ItemsAttribute
 * item raises ItemGain through monitorCoins, flashes its collected message, plays its collect
 * sound and adds its stars to SpawnManager.starTotl. A RainCoins object spawns that many coins at
 * spawn points. The tags Bird and diamond raise their counters, and every hit raises
 * CollectedItemType with its tag before the object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ItemsCollecter : MonoBehaviour 
{
	private int pendingGain;
    bool isFireEvent;
	

	public static ItemsCollecter instance;
	public AudioClip AuClip;
	public GameObject Coins;
	
	public GameObject ScoreFlash,SF2;

    [HideInInspector]
    public int BiredCount;
    public int DimaonCount;
	void Start()
	{
		instance=this;
	}
	
	void OnCollisionEnter(Collision collision)
	{
        if (SpawnManager.instance.isGameFinish)
        {
            ScoreFlash.SetActive(false);
            SF2.SetActive(false);
            return;
        }
     
        ItemsAttribute Attribute = collision.collider.GetComponent<ItemsAttribute>();
		if (Attribute)
		{
			
			// Each catch raises ItemGain with its own gain. For example, two 1-coin catches 0.1 s
			// apart raise 1, then 1.
			pendingGain = Attribute.CoinGain;
            isFireEvent = true;
            StartCoroutine (monitorCoins() );
            if(Attribute.messageCollected!=string.Empty)
            {
            MyEventDelegate.FlashScoreMessage(Attribute.messageCollected); 
			}
			// Collect sounds follow SoundsActive, as every other sound effect does.
			if (PlayerPrefs.GetInt("SoundsActive",1)==1 && Attribute.CollectSound)
			{
				GetComponent<AudioSource>().PlayOneShot(Attribute.CollectSound);
				
			}
			SpawnManager.instance.starTotl += Attribute.StarValues;
		}
		if(collision.collider.GetComponent<RainCoins>())
		{
			this.RainCoins(collision.collider.GetComponent<RainCoins>().numberOfCoins);
		}

		// AuClip plays on every collision that gets past the game-finish check, whether it is an
		// item or not.
		if (AuClip && PlayerPrefs.GetInt("SoundsActive",1) == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(AuClip);
		}

        if (collision.collider.tag == "Bird")
        {
            BiredCount++;
        }
        if (collision.collider.tag == "diamond")
        {
            DimaonCount++;
        }
        MyEventDelegate.CollectedItemType(collision.collider.tag);
		Destroy(collision.collider.gameObject);
		
	}
    public IEnumerator monitorCoins()
    {
        if(!isFireEvent)yield return null;

        // When started from OnCollisionEnter, isFireEvent is already true, so the event fires
        // inside the StartCoroutine call. The flag and the pending gain are cleared 0.3 s later.
        if (isFireEvent)
        {
            MyEventDelegate.ItemGain(pendingGain);   
            yield return new WaitForSeconds(0.3f);
            isFireEvent = false;
            pendingGain = 0;
        }
       
    }
    public void RainCoins(int NumberOfCoins)
    {
        for (int i = 0; i < NumberOfCoins; i++)
        {
            StartCoroutine(SpawnCoins());
        }
    }
    /// <summary>
    /// Each coin waits 0.2 to 0.4 s on its own, so a rain of 5 coins lands staggered over that
    /// window at separately chosen spawn points.
    /// </summary>
    IEnumerator SpawnCoins()
    {
        yield return new WaitForSeconds(Random.Range(0.2f,0.4f));
        GameObject SP=RefereneObject.Instance.SpawnPoints[MyRandomSystem.GetRandomNumber(0,RefereneObject.Instance.SpawnPoints.Count)];
        Instantiate(Coins, SP.transform.position, Random.rotation);
    }
}
