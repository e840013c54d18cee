/* Stand-in for the M1 (IC) card reader library behind SeviceLayer.InterfaceService.iccardcommon
 * (rf_init, rf_card, rf_beep, rf_reset, rf_exit). A test puts a card on the reader with
 * standin_place_card(serial); rf_card then reads it once, and reports "no card" (1) otherwise. */
#include <stdint.h>

static uint32_t card;
static int has_card;
static int opened;

void standin_place_card(uint32_t snr) { card = snr; has_card = 1; }

int32_t rf_init(int16_t port, int32_t baud) { (void)baud; if (port < 0) return -1; opened = 1; return 3; }
int16_t rf_card(int32_t icdev, uint8_t mode, uint32_t *snr)
{
    (void)mode;
    if (!opened || icdev < 0 || !has_card) return 1;
    *snr = card;
    has_card = 0;
    return 0;
}
int16_t rf_beep(int32_t icdev, uint16_t msec) { (void)icdev; (void)msec; return 0; }
int16_t rf_reset(int32_t icdev, uint16_t msec) { (void)icdev; (void)msec; return 0; }
int16_t rf_exit(int32_t icdev) { (void)icdev; opened = 0; return 0; }
