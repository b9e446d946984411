/// <summary>
/// 商品专区编号（与 GameData 各数组的下标一致）
/// </summary>
public enum Superman
{
    AgriculturalProductsDataId = 0,
    ButcherId = 2
}
