/*
 * Supplies static random helpers for spawning. getFrequent picks a spawn-frequency band from
 * weighted percentages and throttles bands with the Inspector's RandomSettings, reached through
 * Instance. The int and float GetRandomNumber overloads keyed by a name remember their last result
 * in HoldRendomSettings or HoldRendomSettingsFloat to avoid or limit repeats, and SequenceNext
 * counts through a range in the same int list. The remembered state lives in static lists, so it
 * outlives this object and scene loads until RandomReset or the DeleteRandomEntry methods clear
 * it; setFloatValue and getFloatValue keep a separate name-to-float store.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;
/// <summary>
/// Static random helpers that avoid repeats; per-name state stays in static lists until RandomReset
/// clears it.
/// </summary>
public class MyRandomSystem : MonoBehaviour {
	/// <summary>
	/// Set in Start; getFrequent reads Instance.RandomSettings, so an instance must have started
	/// before getFrequent is called.
	/// </summary>
	public static MyRandomSystem Instance;
	/// <summary>
	/// Last result of the unnamed int GetRandomNumber, shared by every caller of that overload.
	/// </summary>
	public static int lastVal;
	public static float lastFloat;
	/// <summary>
	/// Attempt counter for getFrequent; it is static, so each return from that method's loop sets
	/// it back to 0, as does RandomReset.
	/// </summary>
	public static int LoopCount;
	/// <summary>
	/// Per-level throttling rules that getFrequent matches on band and LevelNo; a band with no rule
	/// is returned without limits.
	/// </summary>
	public List<clsRandomSettings> RandomSettings=new List<clsRandomSettings>();
	/// <summary>
	/// One named entry of the setFloatValue/getFloatValue store.
	/// </summary>
	public class clsFloatVAlues
	{
		public float val;
		public string varibaleName=string.Empty;
	}

	/// <summary>
	/// One record per band and level that getFrequent has returned under a rule, holding its
	/// cooldown end and use count.
	/// </summary>
	public static List<strSettings> HoldSettings=new List<strSettings>();
	/// <summary>
	/// Per-name int state for SequenceNext and the named int GetRandomNumber overloads; each adds
	/// an entry only when the name is absent, so a name used by several of them shares one entry.
	/// </summary>
	public static List<strHoldRandomSettings> HoldRendomSettings=new List<strHoldRandomSettings>();
	/// <summary>
	/// Per-name float state for the named float overloads, kept in Fvalue.
	/// </summary>
	public static List<strHoldRandomSettings> HoldRendomSettingsFloat=new List<strHoldRandomSettings>();
	public static List<clsFloatVAlues> FloatValues=new List<clsFloatVAlues>();
	/// <summary>
	/// Pending RequiredNo counters of the six-argument GetRandomNumber, one per number and name.
	/// </summary>
	public static List<clsRequiredNo> RequiredNoList=new List<clsRequiredNo>();
	public class strSettings
	{
		public enumSpawnFrequent F;
		/// <summary>
		/// Time.time before which getFrequent rerolls this band at this level.
		/// </summary>
		public float nextSpawnTime;
		/// <summary>
		/// Times returned; compared against MaxCanSpawn.
		/// </summary>
		public int numberOfTimeSpawn;
		public int LevelNo;

	}

	public class strHoldRandomSettings
	{
		public string varibale=string.Empty;
		/// <summary>
		/// Last int returned for this name, which for SequenceNext is its current position.
		/// </summary>
		public int lastValue;
        /// <summary>
        /// How many times in a row the stored value has been returned, used by the ContinuesNoTime
        /// overloads.
        /// </summary>
        public int Count;
		public float Fvalue;
	}

	public class clsRequiredNo
	{
		public string variableName=string.Empty;
		public int Number;
		/// <summary>
		/// Calls counted since this entry was made; reaching withIn forces the number.
		/// </summary>
		public int SpawnCount;
	}
	// Use this for initialization
	void Start () {
		Instance = this;

    }


    /// <summary>
    /// Draws a band through getFrequentRow and, when RandomSettings has a rule for that band and
    /// level, rerolls while the band has hit MaxCanSpawn or is still cooling down. An accepted band
    /// gets its cooldown set to Time.time + nextDelay and its count raised. On the 101st try the
    /// band is returned unchecked. Example: a Rare rule with nextDelay 10, accepted at Time.time
    /// 20, makes Rare reroll until 30.
    /// </summary>
    public static enumSpawnFrequent getFrequent(int levelNo)
	{
		int randVal=UnityEngine.Random.Range(0,100);
		bool isStart=false;
		while(!isStart){
			LoopCount++;
			enumSpawnFrequent Sf=getFrequentRow(randVal);
			if(LoopCount>100){
				LoopCount=0;
				isStart=true;
				print("Loop Count Hit");
				return Sf;
			}
			clsRandomSettings fr=Instance.RandomSettings.Find(m=>m.requency==Sf && m.LevelNo==levelNo);
			if(fr!=null){
				if(HoldSettings.Exists(m=>m.F==Sf && m.LevelNo==levelNo)){
					strSettings temSettings=HoldSettings.Find(m=>m.F==Sf && m.LevelNo==levelNo);

					if(fr.MaxCanSpawn!=-1 && fr.MaxCanSpawn<=temSettings.numberOfTimeSpawn ){
						randVal=UnityEngine.Random.Range(0,100);
						continue;
					}
					if(temSettings.nextSpawnTime>Time.time){
						randVal=UnityEngine.Random.Range(0,100);
						continue;
					}
					// Drops this band's records kept for other levels, so its count and cooldown
					// start over after a level change.
					HoldSettings.RemoveAll(m=>(m.F==Sf && m.LevelNo!=levelNo));

						temSettings.nextSpawnTime=Time.time+fr.nextDelay;
					temSettings.numberOfTimeSpawn=temSettings.numberOfTimeSpawn+1;
					temSettings.LevelNo=levelNo;                  
					isStart=true;
					LoopCount=0;
					return Sf;

				}
				HoldSettings.RemoveAll(m=>(m.F==Sf && m.LevelNo!=levelNo));

				// First use of this band at this level: the count starts at 1 and the cooldown
				// runs from now.
				strSettings tempSettingsNew=new strSettings();
				tempSettingsNew.F=Sf;
				tempSettingsNew.nextSpawnTime=Time.time+fr.nextDelay;
				tempSettingsNew.numberOfTimeSpawn=tempSettingsNew.numberOfTimeSpawn+1;
				tempSettingsNew.LevelNo=levelNo;
				HoldSettings.Add(tempSettingsNew);
				isStart=true;
				LoopCount=0;
				return Sf;
			}else{
				// No rule for this band at this level, so it is returned untracked.
				isStart=true;
				LoopCount=0;
				return Sf;
			}

		}
		return enumSpawnFrequent.VeryOften;

	}
	/// <summary>
	/// Maps a 0–99 roll to a band: 0–4 veryRare (5%), 5–14 Rare (10%), 15–29 Normal (15%), 30–59
	/// Often (30%), 60–99 VeryOften (40%). Example: 42 gives Often.
	/// </summary>
	public static enumSpawnFrequent getFrequentRow(int val)
	{
		if(val<5){
			return enumSpawnFrequent.veryRare;
		}
		if(val>=5 && val<15){
			return enumSpawnFrequent.Rare;
		}
		if(val>=15 && val<30){
			return enumSpawnFrequent.Normal;
		}
		if(val>=30 && val<60){
			return enumSpawnFrequent.Often;
		}
		if(val>=60){
			return enumSpawnFrequent.VeryOften;
		}
		return enumSpawnFrequent.VeryOften;
	}




	/// <summary>
	/// Empties every static list and the loop counter, so each name starts over as on first use and
	/// getFloatValue returns 0; lastVal and lastFloat are left as they are.
	/// </summary>
	public static void RandomReset(){
		HoldSettings.Clear();
		HoldRendomSettings.Clear();
        FloatValues.Clear();
		HoldRendomSettingsFloat.Clear();
		RequiredNoList.Clear();
		LoopCount=0;
	}

	public static void DeleteRandomEntryINT(){
		HoldRendomSettings.Clear();
	}
	/// <summary>
	/// Removing a name makes its next named call behave as first use, so SequenceNext restarts at
	/// f.
	/// </summary>
	public static void DeleteRandomEntryINT(string variableName){
		HoldRendomSettings.RemoveAll(m=>m.varibale==variableName);
	}
	public static void DeleteRandomEntryFloat(string variableName){
		HoldRendomSettingsFloat.RemoveAll(m=>m.varibale==variableName);
	}
	public static void DeleteRandomEntryFloat(){
		HoldRendomSettingsFloat.Clear();
	}




	#region  GetRandom Number

	/// <summary>
	/// Range excludes t here. Up to 10 draws must differ from lastVal, and the 11th is taken as it
	/// is. With (0, 2) and lastVal 1 the result is 0 unless ten draws all give 1. Equal bounds
	/// return t without touching lastVal.
	/// </summary>
	public static  int GetRandomNumber(int f,int t)
	{
		if(t==f)
			return t;
		bool isCanRund=false;
		int loopCount=0;
		while(!isCanRund){
			int val=UnityEngine.Random.Range(f,t);
			loopCount++;
			if(loopCount>10){
				isCanRund=true;
				lastVal = val;
				return val;
			}
			if(val!=lastVal){
				isCanRund=true;
				lastVal = val;
				return val;
			}
			
		}
		return 0;
	}

	/// <summary>
	/// Float Range includes t; lastFloat is shared by every caller of this overload.
	/// </summary>
	public static float GetRandomNumber(float f,float t)
	{
		// Same retry rule as the int overload: up to 10 draws must differ from lastFloat, then the
		// 11th is taken.
		if(t==f)
			return t;
		bool isCanRund=false;
		int loopCount=0;
		while(!isCanRund){
			float val=UnityEngine.Random.Range(f,t);
			loopCount++;
			if(loopCount>10){
				isCanRund=true;
				lastFloat = val;
				return val;
			}
			if(val!=lastFloat){
				isCanRund=true;
				lastFloat = val;
				return val;
			}

		}
		return 0;
	}
	
    /// <summary>
    /// Returns NoRandomNumbers values from [f, t); e.g. (0, 5, 3) gives three of 0–4. They differ
    /// unless 15 draws in a row hit values already chosen: the 16th is then taken anyway.
    /// </summary>
    public static List<int> GetUniqueRandomInRange(int f, int t, int NoRandomNumbers)
    {
        List<int> Randomlist = new List<int>();
        // A range too narrow for the count returns an empty list, so (0, 3, 5) gives nothing.
        if (Mathf.Abs(t - f) < NoRandomNumbers)
        {
            return Randomlist; ;
        }
        int CurrentCount = 0;
        int maxLoop = 0;
        while (CurrentCount < NoRandomNumbers)
        {
            int drawn = UnityEngine.Random.Range(f, t);
            // Adding a value resets maxLoop, and the increment below then leaves it at 1.
            if (!Randomlist.Exists(m => m == drawn))
            {
               
                Randomlist.Add(drawn);
                CurrentCount++;
                maxLoop = 0;
            }
            maxLoop++;
            if (maxLoop > 15)
            {
                Randomlist.Add(drawn);
                CurrentCount++;
                maxLoop = 0;
            }


        }



        return Randomlist;
    }

	/// <summary>
	/// Returns f on a name's first call, then the previous value plus one, wrapping to f once that
	/// would reach t. Example (0, 3, "a"): 0, 1, 2, 0, 1. Only the position is stored per name, so
	/// a later call with other bounds continues from the stored value.
	/// </summary>
	public static int SequenceNext(int f,int t,string variabl)
	{

		if(f==t)
			return f;
		if(!HoldRendomSettings.Exists(m=>m.varibale==variabl)){
			strHoldRandomSettings temp=new strHoldRandomSettings();
			temp.varibale=variabl;
			temp.lastValue=f;
			HoldRendomSettings.Add(temp);
			return f;
		}else{
			strHoldRandomSettings temp=HoldRendomSettings.Find(m=>m.varibale==variabl);
			int  num=temp.lastValue;
			num++;;
			if(num>=t){
				temp.lastValue=f;
				return f;
			}
			temp.lastValue=num;
			return num;
		}
	}

	/// <summary>
	/// The first call for a name returns its draw and stores it. Later calls redraw up to 15 times
	/// to differ from the stored value, then take the 16th draw. Example: (0, 2, "x") with 0 stored
	/// returns 1 unless 15 draws all give 0.
	/// </summary>
	public static int GetRandomNumber(int f,int t,string varibale)
	{
		if(f==t)
			return t;
		
		int val=UnityEngine.Random.Range(f,t);
		if(!HoldRendomSettings.Exists(m=>m.varibale==varibale)){
			strHoldRandomSettings tempHold=new strHoldRandomSettings();
			tempHold.varibale=varibale;
			tempHold.lastValue=val;
			HoldRendomSettings.Add(tempHold);
			return val;
		}
		strHoldRandomSettings Fildval= HoldRendomSettings.Find(m=>m.varibale==varibale);
		bool isCanRund=false;
		int loopCount=0;
		while(!isCanRund){
			val=UnityEngine.Random.Range(f,t);
			loopCount++;
			if(loopCount>15){
				Fildval.lastValue=val;
				isCanRund=true;
				return val;
			}
			if(val==Fildval.lastValue){
				val=UnityEngine.Random.Range(f,t);
				continue;
			}
			Fildval.lastValue=val;
			isCanRund=true;
			return val;
			
		}
		return f;
		
	}

	/// <summary>
	/// Float twin of the named int overload, keeping the last value in Fvalue of
	/// HoldRendomSettingsFloat; Range includes t for floats.
	/// </summary>
	public static float GetRandomNumber(float f,float t,string varibale)
	{
		if(f==t)
			return t;
		
		float val=UnityEngine.Random.Range(f,t);
		if(!HoldRendomSettingsFloat.Exists(m=>m.varibale==varibale)){
			strHoldRandomSettings tempHold=new strHoldRandomSettings();
			tempHold.varibale=varibale;
			tempHold.Fvalue=val;
			HoldRendomSettingsFloat.Add(tempHold);
			return val;
		}
		strHoldRandomSettings Fildval= HoldRendomSettingsFloat.Find(m=>m.varibale==varibale);
		bool isCanRund=false;
		int loopCount=0;
		while(!isCanRund){
			val=UnityEngine.Random.Range(f,t);
			loopCount++;
			if(loopCount>15){
				Fildval.Fvalue=val;
				isCanRund=true;
				return val;
			}
			if(val==Fildval.Fvalue){
				val=UnityEngine.Random.Range(f,t);
				continue;
			}
			Fildval.Fvalue=val;
			isCanRund=true;
			return val;
			
		}
		return f;
		
	}

	/// <summary>
	/// this function produce f  and t like 1 to 3 vlaue will  only repeat 2 times  and not mofe then we use fourth param , fifth random value will be produce on a diffrent value.
	/// </summary>
	/// <returns>The random number.</returns>
	/// <param name="f">F.</param>
	/// <param name="t">T.</param>
	/// <param name="ContinuesNoTime">Continues no time.</param>
	/// <param name="varibale">Varibale.</param>
	public static int GetRandomNumber(int f,int t,int ContinuesNoTime,string varibale){
		
		// A match with the name's previous value is kept only while its Count is at most
		// ContinuesNoTime, otherwise rerolled; after 10 tries any draw is taken. A new value
		// restarts Count at 1, so with ContinuesNoTime 1 a value comes at most twice in a row.
		if(f==t)
			return t;
	
		int ranNo=UnityEngine.Random.Range(f,t);
		// First use of a name: Count starts at 1 with the first value.
		if(!HoldRendomSettings.Exists(m=>m.varibale==varibale)){
			strHoldRandomSettings tempHold=new strHoldRandomSettings();
			tempHold.varibale=varibale;
			tempHold.lastValue=ranNo;
            tempHold.Count++;
			HoldRendomSettings.Add(tempHold);
			return ranNo;
		}

		strHoldRandomSettings FilddVal= HoldRendomSettings.Find(m=>m.varibale==varibale);
		bool isCanRund=false;
		int loopCount=0;
		while(!isCanRund){
			ranNo=UnityEngine.Random.Range(f,t);
			loopCount++;
			if(loopCount>10){
				FilddVal.lastValue=ranNo;
				isCanRund=true;
				return ranNo;
			}
			if(ranNo==FilddVal.lastValue){//this valeu matches with previous one
				if(FilddVal.Count<=ContinuesNoTime){    // will be return on next grid only.
					isCanRund=true;
					FilddVal.Count++;
					HoldRendomSettings.Where(m=>m.lastValue!=ranNo && m.varibale==varibale).ToList().ForEach(m=>m.Count=0);
					return ranNo;
				}
				ranNo=UnityEngine.Random.Range(f,t); 
				continue;
			}
			isCanRund=true;
			// The name's entry still holds the old value here, so its Count is zeroed and the
			// increment below makes it 1. Example with ContinuesNoTime 1: 4 (Count 1), then 4
			// again (Count 2); a third 4 is rerolled because 2 > 1.
			HoldRendomSettings.Where(m=>m.lastValue!=ranNo && m.varibale==varibale).ToList().ForEach(m=>m.Count=0);
			FilddVal.lastValue=ranNo;
            FilddVal.Count++;
			return ranNo;
		}
		return f;
		
	}
	



    /// <summary>
    /// Adds a RequiredNo guarantee on top of the ContinuesNoTime rule. Each call whose first draw
    /// misses RequiredNo raises a per-name counter, and once that counter reaches withIn the next
    /// call returns RequiredNo without drawing. Example with withIn 3: three misses leave
    /// SpawnCount 3, so the fourth call is forced. Both RequiredNo returns leave the name's
    /// lastValue unchanged.
    /// </summary>
    public static int GetRandomNumber(int f, int t, int ContinuesNoTime, string varibale, int RequiredNo, int withIn)
    {

        if (f == t)
            return t;

        int ranNo = UnityEngine.Random.Range(f, t);
        // Drawing RequiredNo resets its counter and returns it, as a forced RequiredNo is returned.
        if (RequiredNo == ranNo)
        {
            RequiredNoList.RemoveAll(m => m.Number == RequiredNo && m.variableName == varibale);
            HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
            return ranNo;
        }
        else if (RequiredNoList.Exists(m => m.Number == RequiredNo && m.variableName == varibale))
        {
            clsRequiredNo req = RequiredNoList.Find(m => m.Number == RequiredNo && m.variableName == varibale);
            if (req.SpawnCount >=withIn)
            {
                ranNo = RequiredNo;
                RequiredNoList.Remove(req);
                HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                return ranNo;
            }
            req.SpawnCount++;

        }
        else
        {
            // First miss for this number and name starts the counter at 1.
            clsRequiredNo req = new clsRequiredNo();
            req.Number = RequiredNo;
            req.variableName = varibale;
            req.SpawnCount = 1;
            RequiredNoList.Add(req);
        }


        // First time use
        if (!HoldRendomSettings.Exists(m => m.varibale == varibale))
        {
            strHoldRandomSettings tempHold = new strHoldRandomSettings();
            tempHold.varibale = varibale;
            tempHold.lastValue = ranNo;
            tempHold.Count++;
            HoldRendomSettings.Add(tempHold);
            return ranNo;
        }

        strHoldRandomSettings FilddVal = HoldRendomSettings.Find(m => m.varibale == varibale);
        bool isCanRund = false;
        int loopCount = 0;
        while (!isCanRund)
        {
            // The value returned from here on is redrawn, so the first draw fed only the
            // RequiredNo check and the first-use path.
            ranNo = UnityEngine.Random.Range(f, t);
            loopCount++;
            if (loopCount > 10)// to avoid infinite loop
            {
                FilddVal.lastValue = ranNo;
                isCanRund = true;
                return ranNo;
            }
            if (ranNo == FilddVal.lastValue)
            {//this valeu matches with previous one
                if (FilddVal.Count <= ContinuesNoTime)
                {    // will be return on next grid only.
                    isCanRund = true;
                    FilddVal.Count++;

                    HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
                    return ranNo;
                }
                ranNo = UnityEngine.Random.Range(f, t);
                continue;
            }
            isCanRund = true;
            HoldRendomSettings.Where(m => m.lastValue != ranNo && m.varibale == varibale).ToList().ForEach(m => m.Count = 0);
            FilddVal.lastValue = ranNo;
            FilddVal.Count++;
            return ranNo;
        }
        
        return f;

    }
	/// <summary>
	/// Float twin of the four-argument int overload, tracking Fvalue and Count in
	/// HoldRendomSettingsFloat.
	/// </summary>
	public static float GetRandomNumber(float f,float t,int ContinuesNoTime,string varibale){
		
		if(f==t)
			return t;
		
		float ranNo=UnityEngine.Random.Range(f,t);
		if(!HoldRendomSettingsFloat.Exists(m=>m.varibale==varibale)){
			strHoldRandomSettings tempHold=new strHoldRandomSettings();
			tempHold.varibale=varibale;
			tempHold.Fvalue=ranNo;
            tempHold.Count++;
            HoldRendomSettingsFloat.Add(tempHold);
            return ranNo;;
		}

		strHoldRandomSettings FilddVal= HoldRendomSettingsFloat.Find(m=>m.varibale==varibale);
		bool isCanRund=false;
		int loopCount=0;
		while(!isCanRund){
			ranNo=UnityEngine.Random.Range(f,t);
			loopCount++;
			if(loopCount>10){
				FilddVal.Fvalue=ranNo;
				isCanRund=true;
				return ranNo;
			}
			if(ranNo==FilddVal.Fvalue){//this valeu matches with previous one
				if(FilddVal.Count<=ContinuesNoTime){    // will be return on next grid only.
					isCanRund=true;
					FilddVal.Count++;
					HoldRendomSettingsFloat.Where(m=>m.Fvalue!=ranNo && m.varibale==varibale).ToList().ForEach(m=>m.Count=0);
					return ranNo;
				}
				ranNo=UnityEngine.Random.Range(f,t); 
				continue;
			}
			isCanRund=true;
			HoldRendomSettingsFloat.Where(m=>m.Fvalue!=ranNo && m.varibale==varibale).ToList().ForEach(m=>m.Count=0);
			FilddVal.Fvalue=ranNo;
            FilddVal.Count++;
			return ranNo;
		}
		
		return f;
		
	}
    /// <summary>
    /// An array of items will be return inside which no 2 will be just marching to each other
    /// </summary>
	public static List<float> GetRandomNoList(float F,float T,int SplitNo){
		// Each element comes from the named float overload under one fixed name, so neighbours
		// differ unless 15 redraws fail. That name's state carries across calls, so a new list's
		// first value also avoids the previous list's last.
		List<float> tem=new List<float>();
		for(int i=0;i<SplitNo;i++){
			tem.Add(GetRandomNumber(F,T,"GetTemVal0x0x0"));
		}
		return tem;
	}
	#endregion

	#region FloatValues
	

	/// <summary>
	/// Inserts a new entry or overwrites the value stored under this name.
	/// </summary>
	public static void setFloatValue(float val,string varibaleName){
		clsFloatVAlues tfloat=FloatValues.Find(m=>m.varibaleName==varibaleName);
		if(tfloat==null){
			tfloat=new clsFloatVAlues();
			tfloat.varibaleName=varibaleName;
			tfloat.val=val;
			FloatValues.Add(tfloat);
		}
		else
			tfloat.val=val;
	}

	public static float getFloatValue(string VariableName){
		clsFloatVAlues tfloat=FloatValues.Find(m=>m.varibaleName==VariableName);
		// An unknown name gives 0, the same as a stored 0.
		if(tfloat==null){
			return 0;
		}
		return tfloat.val;
	}

	#endregion

}

/// <summary>
/// spawn pattern for animals
/// </summary>
public enum enumSpawnFrequent
{
	VeryOften,
    Often,
    Normal,
    Rare,
    veryRare,
}

/// <summary>
/// Inspector rule that getFrequent applies to one band at one level.
/// </summary>
[Serializable]
public class clsRandomSettings
{
	public enumSpawnFrequent requency;
	/// <summary>
	/// Seconds after a return before the band may be returned again at that level.
	/// </summary>
	public float nextDelay;
	/// <summary>
	/// -1 means no limit; otherwise the band is rerolled once it has been returned this many times
	/// at the level.
	/// </summary>
	public int MaxCanSpawn=-1;
	public int LevelNo;
	public float Fvalue;
}
