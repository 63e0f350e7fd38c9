/*
 * Offers three ways to share a score. Two of them open a prefilled Twitter intent or Facebook feed
 * dialog in the browser. The third captures the screen to a PNG under persistentDataPath and hands
 * it to the native share plugin with the localized share text. PutListener binds the three buttons
 * to these with the score captured in each handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SunShineNativeShare;
using System.IO;

public class ShareScript : MonoBehaviour
{
    public Button Sharefb;
         public Button Sharetwitter;
    public Button Shareinsta;
    private string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    private string AppID = "YOUR_FACEBOOK_APP_ID";
    /// <summary>
    /// The tweet text is the two localized parts around the score, then a link carrying the score
    /// in its query string, all URL-encoded as the text parameter.
    /// </summary>
    public void PostTwitter(int score)
    {
        Application.OpenURL(TWITTER_ADDRESS +
                    "?text=" + System.Uri.EscapeDataString(LocalizationManager.instance.GetLocalizedValue("share_text1",null) +score.ToString()+ LocalizationManager.instance.GetLocalizedValue("share_text2",null)+" http://iqapp.example/qi.php?qi="+score.ToString()));
    }
    public void PostFacebook(int score)
    {
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + AppID +
                                "&link="+"www.iqapp.example/qi.php?qi=" + score.ToString());
    }
    public void Photo(int score)
    {
        StartCoroutine(takeScreenshotAndSave(score));
    }
    private IEnumerator takeScreenshotAndSave(int score)
    {

        // ReadPixels must run after rendering completes, so waiting for the end of the frame
        // captures the finished image.
        yield return new WaitForEndOfFrame();

        Texture2D screenImage = new Texture2D(Screen.width, Screen.height);
        screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenImage.Apply();
        byte[] imageBytes = screenImage.EncodeToPNG();
        // The PNG bytes are already extracted, so the texture can be freed before writing.
        Destroy(screenImage);



        string img_name = "ScreenShot.png";
        string destination_path = Application.persistentDataPath + "/" + img_name;
        // The same file name is reused, so each capture overwrites the previous one.
        File.WriteAllBytes(destination_path, imageBytes);
        shareScreenshot(destination_path, score);
    }
    private void shareScreenshot(string path, int score)
    {
        SunShineNativeShare.SunShineNativeShare.ShareSingleFile(path, SunShineNativeShare.SunShineNativeShare.TYPE_IMAGE, LocalizationManager.instance.GetLocalizedValue("share_text1", null) + score.ToString() + LocalizationManager.instance.GetLocalizedValue("share_text2", null), "QI Pro");
    }
    public void PutListener(int score)
    {

        // Each call adds one more handler per button, each holding its own score; earlier handlers
        // stay attached.
        Sharefb.onClick.AddListener(delegate { PostFacebook(score); });
        Sharetwitter.onClick.AddListener(delegate { PostTwitter(score); });
        Shareinsta.onClick.AddListener(delegate { Photo(score); });
    }
}
