/*
 * Drives the startup loading screen. It creates the app facade, then loads the main scene in the
 * background while animating a fill bar and a percentage. Scene activation is held back until the
 * bar is full and CheckMode has seen a logged-in user, waited one second and, if the remote switch
 * asks for it, loaded the check-mode atlas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitView : MonoBehaviour {
	[SerializeField]
	private UISprite loadingImg;
	[SerializeField]
	private UILabel loadingLabel;
	/// <summary>
	/// 当前计时
	/// </summary>
	float currentTime;
	/// <summary>
	/// 最大等待时长
	/// </summary>
	private float MaxWaitTime = 15f;
	// Use this for initialization
	void Start () {
		new AppFacade();
		StartCoroutine(LoadAsynchronously("MainSences"));
	}
	/// <summary>
	/// 异步加载
	/// </summary>
	IEnumerator LoadAsynchronously(string scenename)
	{
		UpdateLoadingImpresstion(0f);
		float showProgress = 0f;
		float actualProgress = 0f;
        //第一个异步
        while (Time.time - currentTime < MaxWaitTime)
        {
            // The first loop raises the target progress toward 0.7 by 0.001 per frame while it
            // waits. It ends when CanEnter allows it, after MaxWaitTime seconds measured from
            // currentTime, or once the bar is full.
            if (CanEnter())
                break;

            if (actualProgress < 0.7f)
                actualProgress += 0.001f;

            // Lerp with Time.deltaTime moves the shown value by a frame-time fraction of the gap,
            // about 1.7 percent at 60 frames per second, so the bar eases toward the target
            // instead of jumping.
            if (actualProgress < 1f || showProgress < 0.99f)
                showProgress = Mathf.Lerp(showProgress, actualProgress, Time.deltaTime);
            else
                break;

            UpdateLoadingImpresstion(showProgress);
            yield return new WaitForEndOfFrame();
        }

		AsyncOperation operation = SceneManager.LoadSceneAsync(scenename);
		// With activation off, Unity holds the reported progress at 0.9 and isDone stays false, so
		// this loop ends through the break below rather than its condition.
		operation.allowSceneActivation = false;
		while(!operation.isDone)
		{
			// Below 0.9 the target follows the real progress but is never lowered; from 0.9 it is
			// pushed up by 0.01 per frame so it passes 1 and the bar can finish.
			if (operation.progress < 0.9f)
			{
				if (operation.progress >= actualProgress)
				{
					actualProgress = operation.progress;
				}
			}
			else
				actualProgress += 0.01f;

			// Exits once the target has reached 1 and the shown value 0.99.
			if (actualProgress < 1f || showProgress < 0.99f)
				showProgress = Mathf.Lerp(showProgress, actualProgress, Time.deltaTime);
			else
				break;

			UpdateLoadingImpresstion(showProgress);
			yield return new WaitForEndOfFrame();
		}
		// Sets the bar to 100 percent before waiting on login, so that wait happens with a full
		// bar.
		UpdateLoadingImpresstion(1f);
		yield return CheckMode ();
		// Only now is the loaded scene allowed to switch in.
		operation.allowSceneActivation = true;
		yield return new WaitForEndOfFrame();
		Debug.Log("check mode on" + (CheckModeHelper.Instance.CheckModeAtlas != null));
	}

    /// <summary>
    /// 解决切换场景与首次弹广告冲突
    /// </summary>
    /// <returns></returns>
    private bool CanEnter()
    {
        return true;
    }

    public bool EnterGoldenMiner()
    {
        return false;
    }

    /// <summary>
    /// Sets IsGoodUser once: from GetAppFly when it is empty, and to "Organic" if that result is
    /// empty too.
    /// </summary>
    private void InitLevelManager()
    {
        //解决初始化整个应用卡
        if (string.IsNullOrEmpty(CommonNativaDataManager.Instance.IsGoodUser))
        {
            CommonNativaDataManager.Instance.IsGoodUser = CommonNativaDataManager.Instance.GetAppFly();
            if (string.IsNullOrEmpty(CommonNativaDataManager.Instance.IsGoodUser))
            {
                CommonNativaDataManager.Instance.IsGoodUser = "Organic";
            }
        }
    }

    private bool hasLogin
    {
        get
        {
            return !string.IsNullOrEmpty(CommonNativaDataManager.Instance.UserID);
        }
    }

	IEnumerator CheckMode()
	{
		// Polls every frame until a user ID has been stored.
		while(!hasLogin)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1);
		// Each link is null-checked, so a missing remote config or switchers block skips the atlas
		// load.
		if(UserDataManager.Instance.mRemoteConfig!=null && UserDataManager.Instance.mRemoteConfig.switchers!=null &&UserDataManager.Instance.mRemoteConfig.switchers.isLady_user)
		{
            CheckModeHelper.Instance.LoadCheckModeAtlas();
		}
	}

	private void UpdateLoadingImpresstion(float progress)
	{
		loadingImg.fillAmount = progress;
		// CeilToInt rounds up, so 0.421 shows as 43% and only exactly 0 shows 0%.
		loadingLabel.text = string.Format("{0}%",Mathf.CeilToInt(progress * 100));
	}
}
