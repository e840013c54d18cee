/* Stand-in for the WeChat face-payment SDK WxpayFaceDll.dll (wxfacepay_initialize): there is no camera
 * or SDK here, so initialisation simply reports success (0). Face payment itself is never made. */
int wxfacepay_initialize(void) { return 0; }
