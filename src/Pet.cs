/// <summary>
/// 表行：宠物
/// </summary>
public class Pet
{
    public int Id;
    public int NameTX;//名称文本
    public int PetExtent;//宠物格
    public int State;//2已拥有
}
