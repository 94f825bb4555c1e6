/*
 * Holds one account: its id, its nickname, its save slots and the index of the slot in use. The
 * empty constructor lets JSON deserialization build an instance.
 */
using System.Collections.Generic;
/// <summary>
/// 存档：一个账号，含三个存档位
/// </summary>
public class AcctonModel
{
    public string Account;//账号
    public string Name;//昵称
    public List<Data> AcctonData = new List<Data>();//存档位
    public int AcctonDataId;//当前存档位

    public AcctonModel()
    {
    }

    public AcctonModel(string account, string name)
    {
        Account = account;
        Name = name;
    }
}
