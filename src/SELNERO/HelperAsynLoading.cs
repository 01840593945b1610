/*
 * Loads a scene asynchronously through a coroutine on the caller's MonoBehaviour and keeps a
 * separate time-based progress value for display. The caller must call Update every frame. Update
 * advances the timer and fires the finish callback once, when the real load reports progress 1.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SELNERO
{
    public sealed class HelperAsynLoading : Singleton<HelperAsynLoading>
    {

        public delegate void DelegateOnLoadFinished();

        //场景名称
        string mSceneName;
        //预计时长
        float mExpectTime;
        //当前剩余时长
        float mCurTime;
        //异步加载对象
        AsyncOperation mAsynLoad;

        //完成回调
        DelegateOnLoadFinished mOnFinished;

        //是否结束
        bool mIsDone = true;
        public float Progress { get { return mAsynLoad.progress; } }
        public float TimeProgress
        {
            get
            {
                // Elapsed time over expected time, capped at 1: 3.0 s of a 2.5 s estimate gives
                // 1.2, which is returned as 1.
                float p = mCurTime / mExpectTime;
                if (p > 1) p = 1;
                return p;
            }
        }

        /// <summary>
        /// Resets the timer and clears mIsDone. StartCoroutine runs Load up to its first yield at
        /// once, so mAsynLoad is set before this method returns.
        /// </summary>
        public void LoadSceneAsyn(MonoBehaviour mono, string name, DelegateOnLoadFinished callback,float expectTime)
        {
            Debug.Log("jiazai");
            mSceneName = name;
            mIsDone = false;

            mExpectTime = expectTime;
            mCurTime = 0;

            mOnFinished = callback;
            //开启协程
            mono.StartCoroutine(Load());
        }

        public void Update(float fTick)
        {
            // True before any load and after completion, so calls at those times do nothing and
            // the callback cannot fire twice.
            if (mIsDone)
                return;
            mCurTime += fTick;
            // Unity's AsyncOperation reports 1 only once the load has finished.
            if (mAsynLoad.progress >= 1)
            {
                mIsDone = true;
                //回调
                if (mOnFinished != null)
                    mOnFinished();
            }
        }

        IEnumerator Load()
        {
            Debug.Log("加载场景");
            mAsynLoad = SceneManager.LoadSceneAsync(mSceneName);
            yield return mAsynLoad;
        }


    }



}
