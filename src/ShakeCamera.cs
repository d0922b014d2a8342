using UnityEngine;

//震动屏
public class ShakeCamera : MonoBehaviour
{
    //是否开启抖动
    private bool isShake;
    //外部调用次数
    private int mCount = 0;
    private bool isUp = true;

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
                // Sets x and z to 0 on every move.
                gameObject.transform.localPosition = new Vector3(0, 2, 0);
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(0, -2, 0);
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
    }

    //停止震动
    public void StopShake()
    {
        // The camera stays at the last offset, +2 or -2 in y.
        isShake = false;
    }
}
