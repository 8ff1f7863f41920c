// 带一个整数的回调
public delegate void IntCallback(int value);
