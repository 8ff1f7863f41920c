// 商车被勾选
public delegate void OnFECarViewSelectEventHandler(FactionExpressCarType type, bool state);
