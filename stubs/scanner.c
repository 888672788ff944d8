/*
 * Stand-in for the scanner and its native driver library, CuScanDriver.dll, whose exports the
 * library's ScannerNative binds one by one. It simulates two scanners simply: an A4 model with
 * LED channels and no magnetic ink reader, and an A6 model with the ink reader and an RGB LED bar.
 * Each has a feeder whose sheet count comes from the CUSCAN_STUB_SHEETS environment variable
 * (3 by default), fed as if by hand: once a sheet leaves the input, the input reads free for
 * FEED_DELAY_MS before the next waiting sheet shows there. It makes BMP images of one fixed
 * document size. Structures are laid out byte for byte as the Pack = 1 structs of ScannerHelpers
 * and ScannerNative, with fields named after the meaning that the library packs into them. Codes follow ScannerErrorHelper.DeviceError.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

enum {
    SUCCESS = 0,
    UNSUPPORTED_OPTION = 3,
    SMALL_BUFFER = 4,
    NULL_OR_INVALID_PARAM = 5,
    INVALID_DEVICE_ID = 7,
    NO_SCANNED_DOCUMENT = 15,
    NO_DOCUMENT_TO_BE_SCANNED = 18,
    REQUEST_NOT_SUPPORTED = 24,
    SCAN_MICR_NOT_FOUND = 30,
    UPG_OPEN_FILE = 32,
    UPG_BOOT_IMAGE_TAG_MISSED = 33,
    UPG_FILE_WRONG_FORMAT = 37,
    VOID_TICKET_NOT_PRESENT = 38
};

enum { TYPE_A4 = 4, TYPE_A6 = 6 };
enum { MOVE_HOLD = 0, MOVE_FORWARD = 1, MOVE_BACKWARD = 2 };
enum { PAPER_LOAD = 1, PAPER_EJECT = 2, PAPER_RETRACT = 3 };
enum { SIDE_A = 1, SIDE_B = 2 };
enum { CHANNEL_RED = 1, CHANNEL_GREEN = 2, CHANNEL_BLUE = 3, CHANNEL_WHITE = 6 };
enum { FORMAT_BMP = 1 };

/* The document every scan shows, in inches: 3.5 wide and 2 high. */
#define DOCUMENT_WIDTH_HALF_INCHES 7
#define DOCUMENT_HEIGHT_INCHES 2

/* How long the input reads free after a sheet leaves it, before the next one shows. */
#define FEED_DELAY_MS 1000

#define FIRMWARE_TAG "STANDIN-FIRMWARE"
#define LIBRARY_VERSION "1.0.0 (stand-in)"

#pragma pack(push, 1)
/* ScannerHelpers.ScanBatchHeader: one enumerated scanner. */
typedef struct {
    uint32_t handle;
    uint32_t vendorId;
    uint32_t productId;
    uint16_t label[256];
    uint8_t type;
    uint8_t fileType;
    uint8_t reserved[63];
} ScannerEntry;

/* ScannerNative.NativeScannerInfo: the status record that CuScannerStatus reads. */
typedef struct {
    uint8_t inputFarRight, inputCenterRight, inputCenterLeft, inputFarLeft;
    uint8_t internalLeft, internalRight;
    uint8_t outputFarRight, outputCenterRight, outputCenterLeft, outputFarLeft;
    uint32_t doubleSheet, scanCanceled, scanInProgress, loadingPaper, coverOpen, paperJam;
    uint32_t paperHeldBack, motorOn, ticketOnEnterCenter, ticketOnEnterA4, ticketLoaded, ticketOnExit;
    uint8_t voidPrintHead;
    uint32_t printHeadReady, externalCoverOpen;
    uint8_t reserved[119];
} StatusRecord;

/* ScannerHelpers.ScanSettingsBlock: the capabilities that ScannerCapability reads. */
typedef struct {
    uint8_t paperMaxSize;
    uint32_t doubleSheetSensor, paperHeldBack, coverOpenSensor, cisUp, cisDown;
    uint32_t doubleMotor, magneticInkReader, ledBar, rgbLedBar, hardwareDeskew;
    uint32_t reserved[27];
    uint8_t flags;
    uint8_t extra[31];
} Capability;

/* ScannerHelpers.ScanParameters, as CuScanParameters.BuildDeviceSettings packs it. */
typedef struct {
    uint8_t side;
    uint32_t resolution;
    uint16_t pixelFormat;
    uint8_t fileFormat;
    uint32_t jpegQuality;
    uint32_t cropDeskew;
    uint32_t hardwareDeskew;
    uint8_t movement;
    uint32_t doubleSheetDetection;
    uint32_t heldBackDetection;
    int32_t brightness;
    uint32_t unused;
    uint8_t retries;
    uint8_t reserved[115];
} ScanSettings;

/* ScannerHelpers.ScanImageHeader, as ImageFromScanner reads it. */
typedef struct {
    uint8_t *buffer;
    uint32_t size;
    uint32_t width;
    uint32_t height;
    uint16_t pixelFormat;
    uint8_t fileFormat;
    uint8_t side;
    uint32_t resolution;
    uint8_t thumbnail[128];
} ImageHeader;

/* ScannerHelpers.ScanDeviceInfo, as CropParameters packs it. */
typedef struct {
    uint8_t threshold;
    uint32_t precision;
    uint8_t reserved[62];
} CropSettings;

/* ScannerHelpers.ScanStatusBlock, as ScannerUltrasonicParameters packs it. */
typedef struct {
    uint8_t peakFilter;
    uint8_t adcThreshold;
    uint8_t spaceThreshold;
    uint8_t reserved[61];
} UltrasonicSettings;

/* ScannerHelpers.ScanJobHeader, as LedBarSetting.BuildLedState packs it. */
typedef struct {
    uint32_t channels;
    uint32_t mode;
    uint32_t resetPrevious;
    uint8_t red, green, blue;
    uint8_t reserved[64];
} LedSettings;
#pragma pack(pop)

typedef struct {
    uint8_t *data;
    uint32_t size, width, height, resolution;
    uint16_t pixelFormat;
} Image;

typedef struct {
    uint32_t handle;
    uint8_t type;
    const char *label, *model, *hardware, *serial;
    char firmware[64];
    int waiting, loaded, atExit;
    uint32_t scanCounter, voidPrintedLength, lastSheet;
    uint64_t nextSheetShowsAt;
    uint8_t bwThreshold, marginLeft, marginRight;
    CropSettings crop;
    UltrasonicSettings ultrasonic;
    LedSettings led;
    uint8_t gammaCurves[2][3][256];
    uint8_t gammaSide, gamma10, gammaChannels;
    uint16_t clipBlack, clipWhite;
    Image images[2];
} Scanner;

static const UltrasonicSettings ultrasonicDefaults = { 8, 100, 16, { 0 } };

static Scanner scanners[2] = {
    { 0x101, TYPE_A4, "Stand-in A4 scanner #1", "Stand-in A4", "HW-A4 rev.1", "STANDIN-A4-0001" },
    { 0x102, TYPE_A6, "Stand-in A6 scanner #2", "Stand-in A6", "HW-A6 rev.1", "STANDIN-A6-0002" },
};

static void startDevices(void)
{
    static int started;
    const char *sheets = getenv("CUSCAN_STUB_SHEETS");
    int i;

    if (started)
        return;
    started = 1;
    for (i = 0; i < 2; i++) {
        Scanner *s = &scanners[i];
        strcpy(s->firmware, "1.00");
        s->waiting = sheets != NULL ? atoi(sheets) : 3;
        s->bwThreshold = 128;
        s->crop.threshold = 127;
        s->ultrasonic = ultrasonicDefaults;
        s->clipWhite = 256;
        s->gamma10 = 1;
    }
}

static Scanner *findScanner(uint32_t handle)
{
    int i;

    startDevices();
    for (i = 0; i < 2; i++)
        if (scanners[i].handle == handle)
            return &scanners[i];
    return NULL;
}

#define SCANNER_OR_FAIL(name, handle) \
    Scanner *name = findScanner(handle); \
    if (name == NULL) \
        return INVALID_DEVICE_ID

/* Copies bytes into a caller buffer whose capacity comes in through length. */
static uint32_t copyOut(uint8_t *buffer, uint32_t *length, const void *data, uint32_t size)
{
    if (buffer == NULL || length == NULL)
        return NULL_OR_INVALID_PARAM;
    if (*length < size)
        return SMALL_BUFFER;
    memcpy(buffer, data, size);
    *length = size;
    return SUCCESS;
}

static uint32_t copyText(uint8_t *buffer, uint32_t *length, const char *text)
{
    return copyOut(buffer, length, text, (uint32_t)strlen(text));
}

static uint64_t nowMilliseconds(void)
{
    struct timespec now;

    clock_gettime(CLOCK_MONOTONIC, &now);
    return (uint64_t)now.tv_sec * 1000u + (uint64_t)now.tv_nsec / 1000000u;
}

/* Takes the next waiting sheet in; the one after it shows on the input only after FEED_DELAY_MS. */
static void takeSheet(Scanner *s)
{
    s->waiting--;
    s->loaded = 1;
    s->atExit = 0;
    s->nextSheetShowsAt = nowMilliseconds() + FEED_DELAY_MS;
}

static void moveSheet(Scanner *s, uint32_t movement)
{
    if (movement == MOVE_FORWARD) {
        s->loaded = 0;
        s->atExit = 1;
    } else if (movement == MOVE_BACKWARD) {
        s->loaded = 0;
        s->waiting++;
        s->nextSheetShowsAt = 0;
    }
}

static void freeImages(Scanner *s)
{
    int i;

    for (i = 0; i < 2; i++) {
        free(s->images[i].data);
        memset(&s->images[i], 0, sizeof s->images[i]);
    }
}

EXPORT uint32_t Initialize(void)
{
    startDevices();
    return SUCCESS;
}

EXPORT uint32_t GetLibraryVersion(uint8_t *buffer, uint32_t *length)
{
    return copyText(buffer, length, LIBRARY_VERSION);
}

EXPORT uint32_t EnumerateScanners(uint8_t verbosity, const char *logFilePath, ScannerEntry *entries, uint32_t *count)
{
    uint32_t i, j;

    (void)verbosity;
    (void)logFilePath;
    startDevices();
    if (entries == NULL || count == NULL)
        return NULL_OR_INVALID_PARAM;
    if (*count < 2)
        return SMALL_BUFFER;
    for (i = 0; i < 2; i++) {
        memset(&entries[i], 0, sizeof entries[i]);
        entries[i].handle = scanners[i].handle;
        entries[i].vendorId = 0xC057;
        entries[i].productId = scanners[i].type;
        for (j = 0; scanners[i].label[j] != 0 && j < 255; j++)
            entries[i].label[j] = (uint8_t)scanners[i].label[j];
        entries[i].type = scanners[i].type;
        entries[i].fileType = FORMAT_BMP;
    }
    *count = 2;
    return SUCCESS;
}

EXPORT uint32_t Open(uint32_t handle)
{
    SCANNER_OR_FAIL(s, handle);
    (void)s;
    return SUCCESS;
}

/* Called when the scanner is closed: the ultrasonic parameters go back to their defaults. */
EXPORT uint32_t RestoreUltrasonicParameters(uint32_t handle)
{
    SCANNER_OR_FAIL(s, handle);
    s->ultrasonic = ultrasonicDefaults;
    return SUCCESS;
}

EXPORT uint32_t GetStatus(uint32_t handle, StatusRecord *status)
{
    SCANNER_OR_FAIL(s, handle);
    uint8_t input = s->waiting > 0 && nowMilliseconds() >= s->nextSheetShowsAt, inside = s->loaded != 0, output = s->atExit != 0;

    memset(status, 0, sizeof *status);
    status->inputFarRight = status->inputCenterRight = input;
    status->inputCenterLeft = status->inputFarLeft = input;
    status->internalLeft = status->internalRight = inside;
    status->outputFarRight = status->outputCenterRight = output;
    status->outputCenterLeft = status->outputFarLeft = output;
    status->voidPrintHead = inside;
    status->ticketOnEnterCenter = input;
    status->ticketOnEnterA4 = input && s->type == TYPE_A4;
    status->ticketLoaded = inside;
    status->ticketOnExit = output;
    status->printHeadReady = 1;
    return SUCCESS;
}

EXPORT uint32_t GetFirmwareRelease(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    SCANNER_OR_FAIL(s, handle);
    uint16_t text[64];
    uint32_t i, size = (uint32_t)strlen(s->firmware);

    for (i = 0; i < size; i++)
        text[i] = (uint8_t)s->firmware[i];
    return copyOut(buffer, length, text, size * 2);
}

EXPORT uint32_t GetHardwareRelease(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    SCANNER_OR_FAIL(s, handle);
    return copyText(buffer, length, s->hardware);
}

EXPORT uint32_t GetModelRelease(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    SCANNER_OR_FAIL(s, handle);
    return copyText(buffer, length, s->model);
}

EXPORT uint32_t GetSerialNumber(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    SCANNER_OR_FAIL(s, handle);
    return copyText(buffer, length, s->serial);
}

EXPORT uint32_t GetVoidPrintedPaperLength(uint32_t handle, uint32_t *value)
{
    SCANNER_OR_FAIL(s, handle);
    *value = s->voidPrintedLength;
    return SUCCESS;
}

EXPORT uint32_t GetScanCounter(uint32_t handle, uint32_t *value)
{
    SCANNER_OR_FAIL(s, handle);
    *value = s->scanCounter;
    return SUCCESS;
}

/* The code line of the last scanned sheet, made from its number. */
static uint32_t readMagneticData(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    SCANNER_OR_FAIL(s, handle);
    char codeLine[40];

    if (s->type != TYPE_A6)
        return REQUEST_NOT_SUPPORTED;
    if (s->lastSheet == 0)
        return SCAN_MICR_NOT_FOUND;
    snprintf(codeLine, sizeof codeLine, "<%08u<%05u:", s->lastSheet, (s->lastSheet * 7919u) % 100000u);
    return copyText(buffer, length, codeLine);
}

EXPORT uint32_t GetMagneticData(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    return readMagneticData(handle, buffer, length);
}

EXPORT uint32_t GetMagneticDataTest(uint32_t handle, uint8_t *buffer, uint32_t *length)
{
    return readMagneticData(handle, buffer, length);
}

EXPORT uint32_t MovePaper(uint32_t handle, uint8_t action)
{
    SCANNER_OR_FAIL(s, handle);

    switch (action) {
    case PAPER_LOAD:
        if (s->loaded)
            return SUCCESS;
        if (s->waiting == 0)
            return NO_DOCUMENT_TO_BE_SCANNED;
        takeSheet(s);
        return SUCCESS;
    case PAPER_EJECT:
    case PAPER_RETRACT:
        if (!s->loaded)
            return NO_DOCUMENT_TO_BE_SCANNED;
        moveSheet(s, action == PAPER_EJECT ? MOVE_FORWARD : MOVE_BACKWARD);
        return SUCCESS;
    default:
        return UNSUPPORTED_OPTION;
    }
}

static uint32_t checkSettings(const ScanSettings *settings)
{
    uint32_t depth = settings->pixelFormat & 0xFF, channel = settings->pixelFormat >> 8;
    uint32_t dpi = settings->resolution;

    if (settings->side < SIDE_A || settings->side > (SIDE_A | SIDE_B))
        return UNSUPPORTED_OPTION;
    if (depth != 1 && depth != 8 && depth != 24)
        return UNSUPPORTED_OPTION;
    if (channel != CHANNEL_RED && channel != CHANNEL_GREEN && channel != CHANNEL_BLUE && channel != CHANNEL_WHITE)
        return UNSUPPORTED_OPTION;
    if (dpi != 100 && dpi != 150 && dpi != 200 && dpi != 250 && dpi != 300 && dpi != 600)
        return UNSUPPORTED_OPTION;
    if (settings->movement > MOVE_BACKWARD)
        return UNSUPPORTED_OPTION;
    return SUCCESS;
}

EXPORT uint32_t CheckScanParameters(uint32_t handle, const ScanSettings *settings)
{
    SCANNER_OR_FAIL(s, handle);
    (void)s;
    return checkSettings(settings);
}

static uint8_t clampLevel(int value)
{
    return value < 0 ? 0 : value > 255 ? 255 : (uint8_t)value;
}

/* Side A: a dark frame, a colour gradient above and bar code stripes below. Side B: diagonal
 * bands. Both carry the sheet number as a row of dark squares along the top. */
static void drawPixel(int x, int y, int width, int height, int dpi, int side, uint32_t sheet, uint8_t rgb[3])
{
    int frame = dpi / 20 + 1, cell = dpi / 8 + 1;

    if (x < frame || y < frame || x >= width - frame || y >= height - frame) {
        rgb[0] = rgb[1] = rgb[2] = 0;
    } else if (y >= frame * 2 && y < frame * 2 + cell && x / cell >= 1 && (uint32_t)(x / cell) <= (sheet % 16)) {
        rgb[0] = rgb[1] = rgb[2] = (x % cell) < cell - 2 ? 20 : 255;
    } else if (side == SIDE_A) {
        if (y < height / 2) {
            rgb[0] = (uint8_t)(x * 255 / width);
            rgb[1] = 128;
            rgb[2] = (uint8_t)(255 - rgb[0]);
        } else {
            rgb[0] = rgb[1] = rgb[2] = ((x / (dpi / 25 + 1)) % 3 == 0) ? 0 : 255;
        }
    } else {
        int band = ((x + y) / cell) % 2;
        rgb[0] = band ? 200 : 60;
        rgb[1] = band ? 230 : 110;
        rgb[2] = band ? 200 : 60;
    }
}

static void putUint32(uint8_t *at, uint32_t value)
{
    at[0] = (uint8_t)value;
    at[1] = (uint8_t)(value >> 8);
    at[2] = (uint8_t)(value >> 16);
    at[3] = (uint8_t)(value >> 24);
}

/* Renders one side as a bottom-up BMP file of 1, 8 or 24 bits. */
static void makeImage(Scanner *s, const ScanSettings *settings, int side, Image *image)
{
    int depth = settings->pixelFormat & 0xFF, channel = settings->pixelFormat >> 8;
    int dpi = (int)settings->resolution;
    int width = dpi * DOCUMENT_WIDTH_HALF_INCHES / 2, height = dpi * DOCUMENT_HEIGHT_INCHES;
    int colours = depth == 24 ? 0 : depth == 8 ? 256 : 2;
    int stride = ((width * depth + 31) / 32) * 4;
    int offset = 54 + colours * 4, shift = settings->brightness * 255 / 100;
    uint32_t size = (uint32_t)(offset + stride * height);
    uint8_t *bmp = calloc(1, size), rgb[3];
    int x, y, i;

    bmp[0] = 'B';
    bmp[1] = 'M';
    putUint32(bmp + 2, size);
    putUint32(bmp + 10, (uint32_t)offset);
    putUint32(bmp + 14, 40);
    putUint32(bmp + 18, (uint32_t)width);
    putUint32(bmp + 22, (uint32_t)height);
    bmp[26] = 1;
    bmp[28] = (uint8_t)depth;
    putUint32(bmp + 34, (uint32_t)(stride * height));
    putUint32(bmp + 46, (uint32_t)colours);
    for (i = 0; i < colours; i++) {
        uint8_t level = (uint8_t)(colours == 2 ? i * 255 : i);
        bmp[54 + i * 4] = bmp[55 + i * 4] = bmp[56 + i * 4] = level;
    }
    for (y = 0; y < height; y++) {
        uint8_t *row = bmp + offset + (height - 1 - y) * stride;
        for (x = 0; x < width; x++) {
            int level;
            drawPixel(x, y, width, height, dpi, side, s->lastSheet, rgb);
            for (i = 0; i < 3; i++)
                rgb[i] = clampLevel(rgb[i] + shift);
            level = channel == CHANNEL_RED ? rgb[0] : channel == CHANNEL_GREEN ? rgb[1] :
                    channel == CHANNEL_BLUE ? rgb[2] : (rgb[0] * 30 + rgb[1] * 59 + rgb[2] * 11) / 100;
            if (depth == 24) {
                uint8_t *pixel = row + x * 3;
                if (channel == CHANNEL_WHITE) {
                    pixel[0] = rgb[2];
                    pixel[1] = rgb[1];
                    pixel[2] = rgb[0];
                } else {
                    pixel[0] = pixel[1] = pixel[2] = (uint8_t)level;
                }
            } else if (depth == 8) {
                row[x] = (uint8_t)level;
            } else if (level >= s->bwThreshold) {
                row[x / 8] |= (uint8_t)(0x80 >> (x % 8));
            }
        }
    }
    image->data = bmp;
    image->size = size;
    image->width = (uint32_t)width;
    image->height = (uint32_t)height;
    image->resolution = (uint32_t)dpi;
    image->pixelFormat = settings->pixelFormat;
}

/* Scans the loaded sheet, or takes the next one from the feeder, then moves it as asked. */
EXPORT uint32_t Scan(uint32_t handle, const ScanSettings *settings, uint32_t *sizeA, uint32_t *sizeB)
{
    SCANNER_OR_FAIL(s, handle);
    uint32_t result = checkSettings(settings);
    int side;

    if (result != SUCCESS)
        return result;
    if (!s->loaded) {
        if (s->waiting == 0)
            return NO_DOCUMENT_TO_BE_SCANNED;
        takeSheet(s);
    }
    freeImages(s);
    s->scanCounter++;
    s->lastSheet = s->scanCounter;
    for (side = SIDE_A; side <= SIDE_B; side++)
        if (settings->side & side)
            makeImage(s, settings, side, &s->images[side - 1]);
    *sizeA = s->images[0].size;
    *sizeB = s->images[1].size;
    moveSheet(s, settings->movement);
    return SUCCESS;
}

static uint32_t describeImage(const Image *image, int side, uint32_t capacity, ImageHeader *header)
{
    memset(header, 0, sizeof *header);
    if (image->data == NULL)
        return SUCCESS;
    if (capacity < image->size)
        return SMALL_BUFFER;
    header->buffer = image->data;
    header->size = image->size;
    header->width = image->width;
    header->height = image->height;
    header->pixelFormat = image->pixelFormat;
    header->fileFormat = FORMAT_BMP;
    header->side = (uint8_t)side;
    header->resolution = image->resolution;
    return SUCCESS;
}

/* Hands out the images of the last scan. They stay the device's until its next scan. */
EXPORT uint32_t TransferImages(uint32_t handle, ImageHeader *sideA, uint32_t sizeA, ImageHeader *sideB, uint32_t sizeB)
{
    SCANNER_OR_FAIL(s, handle);
    uint32_t result;

    if (s->images[0].data == NULL && s->images[1].data == NULL)
        return NO_SCANNED_DOCUMENT;
    result = describeImage(&s->images[0], SIDE_A, sizeA, sideA);
    if (result == SUCCESS)
        result = describeImage(&s->images[1], SIDE_B, sizeB, sideB);
    return result;
}

EXPORT uint32_t ResetScanner(uint32_t handle)
{
    SCANNER_OR_FAIL(s, handle);
    freeImages(s);
    return SUCCESS;
}

/* Calibration. */
EXPORT uint32_t CalibrateScanner(uint32_t handle)
{
    SCANNER_OR_FAIL(s, handle);
    (void)s;
    return SUCCESS;
}

EXPORT uint32_t GetScannerCapability(uint32_t handle, Capability *capability)
{
    SCANNER_OR_FAIL(s, handle);
    int a6 = s->type == TYPE_A6;

    memset(capability, 0, sizeof *capability);
    capability->paperMaxSize = s->type;
    capability->doubleSheetSensor = 1;
    capability->paperHeldBack = 1;
    capability->coverOpenSensor = 1;
    capability->cisUp = 1;
    capability->cisDown = 1;
    capability->doubleMotor = !a6;
    capability->magneticInkReader = a6;
    capability->ledBar = 1;
    capability->rgbLedBar = a6;
    capability->hardwareDeskew = 1;
    return SUCCESS;
}

EXPORT uint32_t GetUltrasonicParameters(uint32_t handle, UltrasonicSettings *settings)
{
    SCANNER_OR_FAIL(s, handle);
    *settings = s->ultrasonic;
    return SUCCESS;
}

EXPORT uint32_t SetUltrasonicParameters(uint32_t handle, const UltrasonicSettings *settings)
{
    SCANNER_OR_FAIL(s, handle);
    s->ultrasonic.peakFilter = settings->peakFilter;
    s->ultrasonic.adcThreshold = settings->adcThreshold;
    s->ultrasonic.spaceThreshold = settings->spaceThreshold;
    return SUCCESS;
}

EXPORT uint32_t GetCropParameters(uint32_t handle, CropSettings *settings)
{
    SCANNER_OR_FAIL(s, handle);
    *settings = s->crop;
    return SUCCESS;
}

EXPORT uint32_t SetCropParameters(uint32_t handle, const CropSettings *settings)
{
    SCANNER_OR_FAIL(s, handle);
    if (settings->precision > 3)
        return NULL_OR_INVALID_PARAM;
    s->crop.threshold = settings->threshold;
    s->crop.precision = settings->precision;
    return SUCCESS;
}

EXPORT uint32_t SetLedBar(uint32_t handle, const LedSettings *state)
{
    SCANNER_OR_FAIL(s, handle);
    if (state->mode != 0 && state->mode != 1 && state->mode != 2 && state->mode != 4)
        return NULL_OR_INVALID_PARAM;
    s->led.channels = state->channels;
    s->led.mode = state->mode;
    s->led.resetPrevious = state->resetPrevious;
    s->led.red = state->red;
    s->led.green = state->green;
    s->led.blue = state->blue;
    return SUCCESS;
}

/* A firmware file's first line is the stand-in's tag followed by the version it installs. */
EXPORT uint32_t UpdateFirmware(uint32_t handle, const char *fileName, uint32_t checkValidity)
{
    SCANNER_OR_FAIL(s, handle);
    char line[128] = "";
    const char *version = line;
    size_t tagLength = strlen(FIRMWARE_TAG);
    FILE *file = fileName != NULL ? fopen(fileName, "rb") : NULL;

    if (file == NULL)
        return UPG_OPEN_FILE;
    if (fgets(line, sizeof line, file) == NULL)
        line[0] = 0;
    fclose(file);
    line[strcspn(line, "\r\n")] = 0;
    if (strncmp(line, FIRMWARE_TAG, tagLength) == 0)
        version = line + tagLength + strspn(line + tagLength, " ");
    else if (checkValidity)
        return UPG_BOOT_IMAGE_TAG_MISSED;
    if (*version == 0)
        return UPG_FILE_WRONG_FORMAT;
    snprintf(s->firmware, sizeof s->firmware, "%s", version);
    return SUCCESS;
}

/* Counts the raster rows (ESC * b <count> W, followed by count bytes) of a void print job. */
static uint32_t countRasterRows(const uint8_t *data, uint32_t length)
{
    uint32_t i = 0, rows = 0;

    while (i + 2 < length) {
        uint8_t group, kind;
        uint32_t value = 0;
        if (data[i] != 0x1b) {
            i++;
            continue;
        }
        group = data[i + 1];
        kind = data[i + 2];
        i += 3;
        while (i < length && data[i] >= '0' && data[i] <= '9')
            value = value * 10 + (data[i++] - '0');
        if (i >= length)
            break;
        if (group == '*' && kind == 'b' && data[i] == 'W') {
            rows++;
            i += value;
        }
        i++;
    }
    return rows;
}

EXPORT uint32_t VoidTicket(uint32_t handle, const uint8_t *data, uint32_t length, uint32_t offsetSteps,
                           uint32_t movement, uint32_t density, uint32_t reserved)
{
    SCANNER_OR_FAIL(s, handle);

    (void)offsetSteps;
    (void)density;
    (void)reserved;
    if (data == NULL)
        return NULL_OR_INVALID_PARAM;
    if (!s->loaded)
        return VOID_TICKET_NOT_PRESENT;
    s->voidPrintedLength += countRasterRows(data, length);
    moveSheet(s, movement);
    return SUCCESS;
}

/* The black/white threshold used for 1-bit images. */
EXPORT uint32_t SetBWThreshold(uint32_t handle, uint8_t threshold)
{
    SCANNER_OR_FAIL(s, handle);
    s->bwThreshold = threshold;
    return SUCCESS;
}

EXPORT uint32_t GetBWThreshold(uint32_t handle, uint8_t *threshold)
{
    SCANNER_OR_FAIL(s, handle);
    *threshold = s->bwThreshold;
    return SUCCESS;
}

/* Reject margins. */
EXPORT uint32_t SetRejectMargins(uint32_t handle, uint8_t left, uint8_t right)
{
    SCANNER_OR_FAIL(s, handle);
    s->marginLeft = left;
    s->marginRight = right;
    return SUCCESS;
}

EXPORT uint32_t SetGammaCurves(uint32_t handle, uint8_t side, uint8_t channel, const uint8_t *curve, uint32_t length)
{
    SCANNER_OR_FAIL(s, handle);
    int i;

    if (curve == NULL || length != 256 || side < SIDE_A || side > (SIDE_A | SIDE_B) || channel < 1 || channel > 3)
        return NULL_OR_INVALID_PARAM;
    for (i = 0; i < 2; i++)
        if (side & (1 << i))
            memcpy(s->gammaCurves[i][channel - 1], curve, 256);
    return SUCCESS;
}

EXPORT uint32_t ApplyGamma(uint32_t handle, uint8_t side, uint16_t clipBlack, uint16_t clipWhite, uint8_t gamma10, uint8_t channelMask)
{
    SCANNER_OR_FAIL(s, handle);
    if (side < SIDE_A || side > (SIDE_A | SIDE_B) || clipBlack >= clipWhite || clipWhite > 256)
        return NULL_OR_INVALID_PARAM;
    s->gammaSide = side;
    s->clipBlack = clipBlack;
    s->clipWhite = clipWhite;
    s->gamma10 = gamma10;
    s->gammaChannels = channelMask;
    return SUCCESS;
}
