/*
 * Keeps the HUD labels in step with game events. It subscribes its handlers to the MyEventDelegate
 * events on enable and removes the same handlers on disable, so a disabled HUD gets no callbacks.
 * A coin gain flashes a "+ n" message, refreshes the collected-of-target label from SpawnManager
 * and shows the particle object for two seconds. A collected item tag updates that item's row in
 * ItemsList. Game over sets a flag that makes Update return at once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

public class GUIUpdate : MonoBehaviour 
{

	public UILabel TimerLable,CurrentCoinsLable,GainCoinsLable,CollectedCoins;
	public List<UILabel> ItemsList=new List<UILabel>();
	public GameObject Star1,Star2,Star3,Star4;
	
	public Camera GuiCamera;
	public Camera MainCamera;
	
	public GameObject Partical;
	float nextDisableCoinLabel;
	
    bool isGameOver;
	void OnEnable()
	{
		MyEventDelegate.onGainTotal+=new MyEventDelegate.UpdateGainTotlaDelegate(gainTotal);
		MyEventDelegate.onItemGain+=new MyEventDelegate.UpdateItemGainDelegate(ItemsGain);
		MyEventDelegate.onCoinSpawnIndicator+=new MyEventDelegate.coinSpawnIndicatorDelegate(coinSpawnIndicator);
		MyEventDelegate.onScoreFlash+=new MyEventDelegate.ScoreFlashEventDelegate(HandleEventDelegateonScoreFlash);
        MyEventDelegate.onItemCollectedType += new MyEventDelegate.CollectedItemTypeDelegate(HandleEventDelegateonItemCollectedType);
        MyEventDelegate.onGameover+=new MyEventDelegate.GameOverDelegate(HandleGameOver);
	}

	void OnDisable()
	{
		// Removing works with a new delegate instance because delegate equality compares the
		// target and the method.
		MyEventDelegate.onGainTotal-=new MyEventDelegate.UpdateGainTotlaDelegate(gainTotal);
		MyEventDelegate.onItemGain-=new MyEventDelegate.UpdateItemGainDelegate(ItemsGain);
		MyEventDelegate.onCoinSpawnIndicator-=new MyEventDelegate.coinSpawnIndicatorDelegate(coinSpawnIndicator);
		MyEventDelegate.onScoreFlash-=new MyEventDelegate.ScoreFlashEventDelegate(HandleEventDelegateonScoreFlash);
        MyEventDelegate.onItemCollectedType-=new MyEventDelegate.CollectedItemTypeDelegate(HandleEventDelegateonItemCollectedType);
        MyEventDelegate.onGameover-=new MyEventDelegate.GameOverDelegate(HandleGameOver);
	}

    void HandleEventDelegateonItemCollectedType(string tag)
    {
        // Only tags listed in SpawnManager.ItemsToCollect update a row; any other tag is ignored.
        clsCollectItem CI = SpawnManager.instance.ItemsToCollect.Find(m => m.tag == tag);
        if (CI != null)
        {
            StartCoroutine(CheckItemType(CI, tag));
        }

    }
    
    IEnumerator CheckItemType(clsCollectItem CI, string tag)
    {
        // Waits one frame's worth of time, so collectedItems is read after the collecting frame
        // and not inside the event call.
        yield return new WaitForSeconds(Time.deltaTime);
        clsCollectedItems _CI = SpawnManager.instance.collectedItems.Find(m => m.tag == tag);
        if (_CI == null) yield break;
        int index = SpawnManager.instance.ItemsToCollect.IndexOf(CI);
        // Rows are matched to ItemsToCollect by position, so ItemsList must be in the same order
        // and at least as long. DisplayName Shell, count 2 and Required 5 give "Shell    2/5".
        ItemsList[index].text = CI.DisplayName + "    " + _CI.Count + "/" + CI.Required;
    }

    void HandleGameOver()
    {
        isGameOver = true;
    }

    void Start()
    {
        CurrentCoinsLable.text = SpawnManager.instance.coinsOwn.ToString();
        CollectedCoins.text = SpawnManager.instance.totlCoinSoFarCollected.ToString();
        StartCoroutine(LoadItemsLable());
        if (SpawnManager.instance.coinsOwn==0)
        {
        }
        
   }
	void HandleEventDelegateonScoreFlash (string message)
	{
        ScoreFlash.Push(message);
	}
	 void Update () 
	{
        if (isGameOver) return;
        if (Time.time > nextDisableCoinLabel)
        {

        }
	}
	void LateUpdate () 
	{
		
	}
	
	void gainTotal(int value)
	{
		CurrentCoinsLable.text=value.ToString();
	}

	void  ItemsGain ( int value   )
	{
		// The flash goes back out through MyEventDelegate, so it reaches this class's
		// HandleEventDelegateonScoreFlash and any other subscriber.
		MyEventDelegate.FlashScoreMessage("+ "+value.ToString());
		nextDisableCoinLabel = Time.time + 3f;

        CollectedCoins.text = SpawnManager.instance.totlCoinSoFarCollected.ToString() + " / " + SpawnManager.instance.CoinsToCollect.ToString();
        Partical.SetActive(true);
        // Each gain starts its own two-second timer. With two gains 1 s apart, the first timer
        // hides the particle 1 s after the second gain.
        StartCoroutine(DeactivatePartical());
	}
	
	IEnumerator DeactivatePartical()
	{
		yield return new WaitForSeconds(2);
		Partical.SetActive(false);
	}

	IEnumerator LoadItemsLable()
	{
        yield return new WaitForSeconds(0.2f);
		
	}

	void coinSpawnIndicator(int value)
	{
       
	}
}
