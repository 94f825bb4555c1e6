/// <summary>
/// 奶牛(饲料机 4442)：同 DWji(订单、计时、FZ 下出产物)。
/// </summary>
public class DWnu : DWji
{
}
