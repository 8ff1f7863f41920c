// 无参回调
public delegate void VoidCallback();
