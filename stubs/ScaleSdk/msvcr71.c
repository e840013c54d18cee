/* Stand-in for msvcr71.dll (the old Microsoft C runtime), of which the code calls only _controlfp
 * after a 太航格式2 download. Plain: returns 0 and changes nothing. */
int _controlfp(int value, int mask) { return 0; }
