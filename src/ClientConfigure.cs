/*
 * Supplies fixed client settings: a version string, a test server address and a compression flag.
 */
using UnityEngine;

public class ClientConfigure {
	public ClientConfigure ()
	{
	}
	public static string GetClientVersion ()
	{
		return "1.1.0.0";
	}
	//测试
	public static string getUrl(){
		return "127.0.0.1:8080";
	}

	public static bool useMrdCompress = false;
}
