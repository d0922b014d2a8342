using UnityEngine;

//震动屏
public class ShakeCamera : MonoBehaviour
{
    //是否开启抖动
    private bool isShake;
    //外部调用次数
    private int mCount = 0;
    private bool isUp = true;
    //开始震动时的位置
    private Vector3 mOriginPos;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!isShake)
        {
            return;
        }
        mCount++;
        // Moves once every fourth Update call, so at 60 frames per second the camera flips about
        // 15 times a second.
        if (mCount == 4)
        {
            mCount = 0;
            if (isUp)
            {
                // Moves 2 up or down from where the shake started.
                gameObject.transform.localPosition = mOriginPos + new Vector3(0, 2, 0);
            }
            else
            {
                gameObject.transform.localPosition = mOriginPos + new Vector3(0, -2, 0);
            }
            isUp = !isUp;
        }
    }

    //开始震动
    public void StartShake()
    {
        isShake = true;
        isUp = true;
        mCount = 0;
        mOriginPos = gameObject.transform.localPosition;
    }

    //停止震动
    public void StopShake()
    {
        // The camera goes back to where the shake started.
        isShake = false;
        gameObject.transform.localPosition = mOriginPos;
    }
}
