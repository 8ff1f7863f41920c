// 镖车被勾选
public delegate void CarSelectedHandler(CarType type, bool state);
