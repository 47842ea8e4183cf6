/*
 * Shows a rotating poster on this object's renderer. It fetches a comma-separated list of app IDs,
 * downloads each ID's PNG, and cross-fades to it through the material's _Blend and _Texture2
 * properties. GetAppIds starts LoadImage once the list arrives. A finished fade-in picks the next
 * ID and sets nextCheckTime RefreshTime seconds ahead, after which Update calls LoadImage again,
 * so the poster cycles through the list. A failure sets an error flag and a retry time
 * connectionRefresTime seconds ahead. Clicking opens the store page for the app shown.
 */
using UnityEngine;
using System.Collections;

public class PlanePoster : MonoBehaviour 
{
    public bool isClickable=true;
    public bool isRefres=true;
	public float RefreshTime=10;
    public float connectionRefresTime=10;

    public string UserId = string.Empty;
    /// <summary>
    /// Filled only by a successful GetAppIds. The fade-in step indexes it, and that step is reached
    /// only after a load from a non-empty list.
    /// </summary>
    string[] appIds;

    int currentIndex;
    Texture2D texture;
    float faidValue;
    bool isFadingOut;
    bool isChangingTexture;
    bool isStartChanging;
    float nextCheckTime;
    bool isTextureChanged=true;
    string currentAppID=string.Empty;
    string nextAppID=string.Empty;
    bool isLoadingIDError;
    bool isLoadingImageError;
    float NextIDTry;
    float nextImageTry;
    bool isDownloadingImage;
    public bool isConnectedToInternet;
    void Start()
    {
        // isDownloadingImage is also the retry gate. Update restarts a failed load only while it is
        // true, then clears it so one retry runs at a time; a failed load opens it again a frame
        // or more later, after Update has cleared it.
        isDownloadingImage = true;
        StartCoroutine(GetAppIds());
    }

    void Update()
    {
        // ID errors are checked first and return, so no image retry or fade runs until the ID list
        // has loaded.
        if (isLoadingIDError)
        {
            if (NextIDTry < Time.time && isDownloadingImage)
            {
                StartCoroutine(GetAppIds());
                isDownloadingImage = false;
            }
            return;
        }
        if (isLoadingImageError)
        {
            if (nextImageTry < Time.time && isDownloadingImage)
            {
                StartCoroutine(LoadImage());
                isDownloadingImage = false;
            }
            return;
        }

        // The fade moves one step per frame while isChangingTexture is set. LoadImage sets it on
        // success, and the fade-in clears it on reaching 1.
        if (isChangingTexture)
        {
            faidInOut();
        }
        // isStartChanging is cleared here so each cycle starts one load; faidInOut sets it again
        // after the next fade-in.
        if (nextCheckTime < Time.time && isStartChanging)
        {
            StartCoroutine(LoadImage());
            isStartChanging = false;
        }
    }

    public IEnumerator GetAppIds()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            isLoadingIDError = true;
            NextIDTry = Time.time + connectionRefresTime;
            print("Error");
            yield return null;
            isDownloadingImage = true;
        }
        else
        {
            isDownloadingImage = true;
            string url =string.Format("http://ads.example/android/ad/appposter/appposter.pl?user_id={0}&app_id=YOUR_APP_ID",UserId);
            WWW www = new WWW(url);
            yield return www;
            if (www.error == null)
            {
                isDownloadingImage = false;
                // A response of "a,b,,c" gives a, b, c with the empty entry dropped. a is shown
                // first, then the fade-ins step to b, then c, then back to a.
                appIds = www.text.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                if (appIds.Length > 0)
                {
                    nextAppID = appIds[0];
                }
                else
                {
                    nextAppID = string.Empty;
                }
                // An empty list clears isLoadingIDError without loading an image, and no further
                // ID request is made.
                if (nextAppID != string.Empty)
                {
                    StartCoroutine(LoadImage());
                }
                isLoadingIDError = false;
            }
            else
            {
                isLoadingIDError = true;
                NextIDTry = Time.time + connectionRefresTime;
                print("Error");
                isDownloadingImage = true;
            }
        }
    }

    public IEnumerator LoadImage()
    {
        // This only sets isConnectedToInternet, on local-network reachability; it does not decide
        // whether the load goes ahead.
        CheckForInternetConnectio();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            isChangingTexture = false;
            isLoadingImageError = true;
            nextImageTry = Time.time + connectionRefresTime;
            isStartChanging = false;
            yield return null;
            isDownloadingImage = true;
        }
        else
        {
            isDownloadingImage = true;
            string url =string.Format("http://ads.example/android/ad/appposter/{0}.png",nextAppID);
            WWW www = new WWW(url);
            yield return www;

            if (www.error == null)
            {
                isDownloadingImage = false;
                print("Passed");
                texture = www.texture;
                isChangingTexture = true;
                isTextureChanged = true;
                isFadingOut = true;
                // Called here so the fade-out step runs at once. faidValue is 0 at this point in
                // these flows (its first value, or the reset after a fade-in), so this one call
                // sets _Blend to 0, installs the new texture and ends the fade-out.
                faidInOut();
                // Clicks target the new app from here on, once its texture is in place.
                currentAppID = nextAppID;
                isLoadingImageError = false;
            }
            else
            {
                isChangingTexture = false;
                isLoadingImageError = true;
                // A failed image keeps nextAppID, so the retry asks for the same ID after
                // connectionRefresTime seconds (10 by default).
                nextImageTry = Time.time + connectionRefresTime;
                isStartChanging = false;
                isDownloadingImage = true;
            }
        }
    }

    public void faidInOut()
    {
        if (isFadingOut)
        {
            if (!GetComponent<Renderer>().enabled)
            {
                GetComponent<Renderer>().enabled=true;
            }

            if (faidValue>1)
            {
                faidValue = 1;
            }
            faidValue = Mathf.Lerp(faidValue, 0, 5 * Time.deltaTime);
            GetComponent<Renderer>().material.SetFloat("_Blend",faidValue);
            if (isTextureChanged)
            {
                GetComponent<Renderer>().material.SetTexture("_Texture2",texture);
                isTextureChanged = false;
            }
                
            if (faidValue <= 0)
            {
                isFadingOut = false;
            }
            
           
        }
        else
        {
            if (!GetComponent<Renderer>().enabled)
            {
                GetComponent<Renderer>().enabled = true;
            }
            faidValue = Mathf.Lerp(faidValue, 1,5*Time.deltaTime);
            GetComponent<Renderer>().material.SetFloat("_Blend", faidValue);
            // Lerp toward 1 closes in on it without landing on it exactly, so the value is rounded
            // to 5 places. At 60 fps each step closes 5*dt, about 8.3%, of the gap, so reaching
            // 0.999995 takes about 140 frames, roughly 2.3 s.
            if (System.Math.Round(faidValue,5)>=1)
            {
                isChangingTexture = false;
                nextCheckTime = Time.time + RefreshTime;
                currentIndex++;
                
                // Wraps around; with three IDs the index goes 1, 2, then back to 0.
                if (currentIndex > appIds.Length - 1)
                {
                    currentIndex = 0;
                }
                nextAppID = appIds[currentIndex];
                isStartChanging = true;
                // Reset to 0 so the next fade-out ends in its first call.
                faidValue = 0;
            }
        }
    }

    void OnMouseUp()
    {
        if (isClickable && GetComponent<Renderer>().enabled)
        {
            // Uses currentAppID, the image shown now, not nextAppID, which is queued for the next
            // cycle.
            Application.OpenURL(string.Format("market://details?id={0}",currentAppID));
        }
    }

    public void CheckForInternetConnectio()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            isConnectedToInternet = true;
        }
    }
}
