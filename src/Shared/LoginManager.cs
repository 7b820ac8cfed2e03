using UnityEngine;
using ClientProto;

/// <summary>
/// Holds the logged-in user's info that the login reply carried.
/// </summary>
public class LoginManager : MonoBehaviour
{
    private UserInfo mUserInfo;

    public void SetUserInfo(UserInfo info)
    {
        mUserInfo = info;
    }

    public UserInfo GetUserInfo()
    {
        return mUserInfo;
    }
}
