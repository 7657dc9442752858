/* Stand-in for the iPhone native plug-in that IphoneInterface imports from "__Internal":
   each of its five functions prints its call on one line to standard output. */
#include <stdio.h>

void _startup(void) { printf("ios: _startup\n"); fflush(stdout); }
void _ShowWainingBox(const char *title, const char *text) { printf("ios: _ShowWainingBox %s %s\n", title, text); fflush(stdout); }
void _openAppaleShop(const char *appid) { printf("ios: _openAppaleShop %s\n", appid); fflush(stdout); }
void _showAllAppaleShop(const char *developName) { printf("ios: _showAllAppaleShop %s\n", developName); fflush(stdout); }
void _goToAppStoreRate(const char *appId) { printf("ios: _goToAppStoreRate %s\n", appId); fflush(stdout); }
