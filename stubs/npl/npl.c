/*
 * Stand-in for npl.dll, the native network engine, built as libnpl.so for Mono.
 * It plays the engine and its activation server on this machine: no network is touched.
 * Accounts that may activate are the "e-mail activation-code" lines of accounts.txt in the
 * working directory; each activated host keeps one record <database_root_>/<host_name_>.rec.
 * Every answer goes through the registered callbacks, from one worker thread, in order, with a
 * short pause between steps; never from inside the call that caused it.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#pragma pack(push, 1)
typedef struct { int32_t event_; char details[512]; } SlimEvent;
typedef struct { int32_t provision_status_, launch_status_, launch_sub_status_, placeholder_; } SlimStatus;
typedef struct { int32_t state_, error_, placeholder_; } VpnParam;
typedef struct {
    char host_name_[64]; uint32_t host_id_; char fgw_addr_[64]; uint16_t fgw_port_; char otap_url_[128];
    int32_t need_provision_; char database_root_[128]; char local_ip_[16]; char device_name_[128];
    char application_id_[128]; uint16_t minimum_mtu_; int32_t is_jail_break; char bluetooth_mac_[64];
    char wifi_mac_[64]; char imei_[128]; char device_type_[64]; char requirements_[128]; char manufacture_[64];
    char brand_[32]; char serial_[128]; char model_[128]; char os_type_[64]; char os_version_[128];
    char software_version_[16]; uint32_t stun_client_off_; char stun_server_host_[128];
} SlimConfig;
#pragma pack(pop)

typedef void (*EventCallback)(SlimEvent);
typedef void (*StatusCallback)(SlimStatus);
typedef void (*VpnCallback)(VpnParam);

/* Codes of SlimInterop.cs and WinTunErrorCode.cs. */
enum { EV_PROVISIONED = 2, EV_PROVISION_REQ = 3, EV_CREDENTIAL_REQ = 5, EV_DB_UNLOCKED = 8, EV_DB_LOCKED = 9, EV_COMMON = 20 };
enum { PROV_UNAUTHORIZED = 1, PROV_AUTHORIZED = 2, PROV_PROHIBITED = 3 };
enum { L_STOPED = 2, L_ACTIVATING = 3, L_ACTIVATE_FAILURE = 4, L_RESUMING = 5, L_RESUME_FAILURE = 6, L_RUNNING = 7, L_STOPPING = 10 };
enum { E_PROVISION_AUTH_FAILED = 2, E_LOAD_RESUME_INFO_FAILED = 10, E_DECRYPT_DATABASE_FAILED = 13, E_PROVISION_TIMEOUT = 16 };
enum { TUN_STARTING, TUN_STOPING, TUN_RUNNING, TUN_STOPED };
enum { TUN_INVALID_PARAM = 20 };

/* What the engine is doing; the waiting states are what the timeouts check. */
enum { S_STOPPED, S_FAILED, S_WAIT_PASSWORD, S_WAIT_PROVISION, S_PROVISIONING, S_WAIT_DBKEY, S_SAVING, S_RUNNING };
enum { K_STATUS, K_EVENT, K_VPN, K_TIMEOUT };

#define STEP_MS 150
#define TIMEOUT_MS 5000
#define MAX_STEPS 256

typedef struct {
    int kind, a, b, c, new_state, vpn_running;
    char details[512];
    unsigned gen;
    long long due, seq;
} Step;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t wake = PTHREAD_COND_INITIALIZER;
static pthread_t worker;
static int worker_started;
static Step steps[MAX_STEPS];
static int step_count;
static long long next_seq, last_due;
static unsigned generation;

static EventCallback event_cb;
static StatusCallback status_cb;
static VpnCallback vpn_cb;

static SlimConfig config;
static int state = S_STOPPED, provision = 0, vpn_running;
static int bypass;
static uint32_t running_host_id, pending_host_id;
static char record_email[256], record_password[256], provision_email[256];

static long long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static void *work(void *unused);

static void start_worker(void)
{
    if (!worker_started) {
        worker_started = 1;
        pthread_create(&worker, NULL, work, NULL);
        pthread_detach(worker);
    }
}

static Step *push(int kind, int a, int b, int c, int new_state)
{
    if (step_count == MAX_STEPS) return NULL;
    Step *s = &steps[step_count++];
    memset(s, 0, sizeof *s);
    s->kind = kind; s->a = a; s->b = b; s->c = c; s->new_state = new_state; s->vpn_running = -1;
    s->gen = generation; s->seq = next_seq++;
    if (kind == K_TIMEOUT) {
        s->due = now_ms() + TIMEOUT_MS;
    } else {
        long long now = now_ms();
        last_due = (last_due > now ? last_due : now) + STEP_MS;
        s->due = last_due;
    }
    start_worker();
    pthread_cond_signal(&wake);
    return s;
}

static void status(int p, int l, int sub, int new_state)
{
    provision = p;
    push(K_STATUS, p, l, sub, new_state);
}

static void event(int id, const char *details, int new_state)
{
    Step *s = push(K_EVENT, id, 0, 0, new_state);
    if (s && details) snprintf(s->details, sizeof s->details, "%s", details);
}

static void vpn(int tun_state, int error, int running)
{
    Step *s = push(K_VPN, tun_state, error, 0, -1);
    if (s) s->vpn_running = running;
}

static void bypass_answer(void)
{
    event(EV_COMMON, bypass ? "{\"type\":2,\"details\":\"bypass:1\"}" : "{\"type\":2,\"details\":\"bypass:0\"}", -1);
}

static void *work(void *unused)
{
    (void)unused;
    pthread_mutex_lock(&lock);
    for (;;) {
        if (step_count == 0) {
            /* No thread is left behind when nothing is due, so the program can end. */
            worker_started = 0;
            break;
        }
        int first = 0;
        for (int i = 1; i < step_count; i++)
            if (steps[i].due < steps[first].due || (steps[i].due == steps[first].due && steps[i].seq < steps[first].seq))
                first = i;
        long long wait = steps[first].due - now_ms();
        if (wait > 0) {
            struct timespec ts;
            clock_gettime(CLOCK_REALTIME, &ts);
            ts.tv_sec += wait / 1000;
            ts.tv_nsec += (wait % 1000) * 1000000;
            if (ts.tv_nsec >= 1000000000) { ts.tv_sec++; ts.tv_nsec -= 1000000000; }
            pthread_cond_timedwait(&wake, &lock, &ts);
            continue;
        }
        Step s = steps[first];
        steps[first] = steps[--step_count];
        if (s.gen != generation) continue;
        if (s.kind == K_TIMEOUT) {
            if (state == s.a) {
                fprintf(stderr, "npl: activation timed out\n");
                state = S_FAILED;
                status(PROV_UNAUTHORIZED, L_ACTIVATE_FAILURE, E_PROVISION_TIMEOUT, -1);
            }
            continue;
        }
        if (s.new_state >= 0) {
            state = s.new_state;
            running_host_id = state == S_RUNNING ? pending_host_id : 0;
        }
        if (s.vpn_running >= 0) vpn_running = s.vpn_running;
        EventCallback ecb = event_cb;
        StatusCallback scb = status_cb;
        VpnCallback vcb = vpn_cb;
        pthread_mutex_unlock(&lock);
        if (s.kind == K_STATUS && scb) {
            SlimStatus st = { s.a, s.b, s.c, 0 };
            scb(st);
        } else if (s.kind == K_EVENT && ecb) {
            SlimEvent ev;
            memset(&ev, 0, sizeof ev);
            ev.event_ = s.a;
            memcpy(ev.details, s.details, sizeof ev.details);
            ecb(ev);
        } else if (s.kind == K_VPN && vcb) {
            VpnParam vp = { s.a, s.b, 0 };
            vcb(vp);
        }
        pthread_mutex_lock(&lock);
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}


/* Copies a string the program passed with its length, cut to the buffer. */
static void take(char *dst, size_t size, const char *src, int len)
{
    size_t n = src ? strnlen(src, len < 0 ? 0 : (size_t)len) : 0;
    if (n >= size) n = size - 1;
    memcpy(dst, src ? src : "", n);
    dst[n] = 0;
}

/* Whether accounts.txt lists the pair; a NULL code accepts any code of the e-mail. */
static int account_listed(const char *email, const char *code)
{
    FILE *f = fopen("accounts.txt", "r");
    char line[512], e[256], c[256];
    int found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f))
        if (sscanf(line, "%255s %255s", e, c) == 2 && strcmp(e, email) == 0 && (!code || strcmp(c, code) == 0))
            found = 1;
    fclose(f);
    return found;
}

static void record_path(char *path, size_t size)
{
    snprintf(path, size, "%s/%s.rec", config.database_root_, config.host_name_);
}

static int read_record(void)
{
    char path[512];
    unsigned id = 0;
    record_path(path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    int ok = fscanf(f, "%u %255s %255s", &id, record_email, record_password) == 3;
    fclose(f);
    pending_host_id = id;
    return ok;
}

static void write_record(const char *password)
{
    char path[512];
    mkdir(config.database_root_, 0755);
    record_path(path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) { fprintf(stderr, "npl: cannot write %s\n", path); return; }
    fprintf(f, "%u %s %s\n", pending_host_id, provision_email, password);
    fclose(f);
}

int InitEngine(void)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: InitEngine\n");
    pthread_mutex_unlock(&lock);
    return 1;
}

#define SET_CALLBACK(name, var, type) \
    void name(type cb) { pthread_mutex_lock(&lock); fprintf(stderr, "npl: " #name "\n"); var = cb; pthread_mutex_unlock(&lock); }
SET_CALLBACK(AddEventCallback, event_cb, EventCallback)
SET_CALLBACK(AddStatusCallback, status_cb, StatusCallback)
SET_CALLBACK(AddVpnCallback, vpn_cb, VpnCallback)

void SetConfig(const SlimConfig *cfg)
{
    pthread_mutex_lock(&lock);
    config = *cfg;
    fprintf(stderr, "npl: SetConfig host=%s need_provision=%d db=%s\n", config.host_name_, config.need_provision_, config.database_root_);
    pthread_mutex_unlock(&lock);
}

void StartEngine(void)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: StartEngine host=%s\n", config.host_name_);
    if (read_record()) {
        status(PROV_AUTHORIZED, L_RESUMING, 1, -1);
        status(PROV_AUTHORIZED, L_RESUMING, 2, -1);
        event(EV_DB_LOCKED, "", S_WAIT_PASSWORD);
    } else if (config.need_provision_) {
        status(PROV_UNAUTHORIZED, L_ACTIVATING, 1, -1);
        event(EV_PROVISION_REQ, "", S_WAIT_PROVISION);
        push(K_TIMEOUT, S_WAIT_PROVISION, 0, 0, -1);
    } else {
        status(PROV_UNAUTHORIZED, L_RESUME_FAILURE, E_LOAD_RESUME_INFO_FAILED, S_FAILED);
    }
    pthread_mutex_unlock(&lock);
}

void StopEngine(void)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: StopEngine\n");
    generation++;
    step_count = 0;
    status(provision, L_STOPPING, 0, -1);
    status(provision, L_STOPED, 0, S_STOPPED);
    Step *last = &steps[step_count - 1];
    last->vpn_running = 0;
    pthread_mutex_unlock(&lock);
}

void VerifyPassword(const char *pass, int len)
{
    char password[256];
    pthread_mutex_lock(&lock);
    take(password, sizeof password, pass, len);
    fprintf(stderr, "npl: VerifyPassword\n");
    if (state != S_WAIT_PASSWORD) {
        fprintf(stderr, "npl: not waiting for a password\n");
    } else if (strcmp(password, record_password) != 0) {
        status(PROV_AUTHORIZED, L_RESUME_FAILURE, E_DECRYPT_DATABASE_FAILED, S_FAILED);
    } else if (!account_listed(record_email, NULL)) {
        status(PROV_PROHIBITED, L_RESUME_FAILURE, 0, S_FAILED);
    } else {
        state = S_SAVING;
        event(EV_DB_UNLOCKED, "", -1);
        status(PROV_AUTHORIZED, L_RESUMING, 3, -1);
        status(PROV_AUTHORIZED, L_RESUMING, 4, -1);
        status(PROV_AUTHORIZED, L_RESUMING, 5, -1);
        status(PROV_AUTHORIZED, L_RUNNING, 0, S_RUNNING);
    }
    pthread_mutex_unlock(&lock);
}

void EnterProvisionInfo(const char *usr, int usr_len, const char *passwd, int pwd_len)
{
    char code[256];
    pthread_mutex_lock(&lock);
    take(provision_email, sizeof provision_email, usr, usr_len);
    take(code, sizeof code, passwd, pwd_len);
    fprintf(stderr, "npl: EnterProvisionInfo email=%s\n", provision_email);
    if (state != S_WAIT_PROVISION) {
        fprintf(stderr, "npl: not waiting for provision info\n");
    } else if (!account_listed(provision_email, code)) {
        state = S_FAILED;
        status(PROV_UNAUTHORIZED, L_ACTIVATE_FAILURE, E_PROVISION_AUTH_FAILED, -1);
    } else {
        state = S_PROVISIONING;
        for (int sub = 2; sub <= 6; sub++) status(PROV_UNAUTHORIZED, L_ACTIVATING, sub, -1);
        status(PROV_UNAUTHORIZED, L_ACTIVATING, 7, -1);
        event(EV_CREDENTIAL_REQ, "", S_WAIT_DBKEY);
        push(K_TIMEOUT, S_WAIT_DBKEY, 0, 0, -1);
    }
    pthread_mutex_unlock(&lock);
}

void SetPassword(const char *pass, int len)
{
    char password[256];
    pthread_mutex_lock(&lock);
    take(password, sizeof password, pass, len);
    fprintf(stderr, "npl: SetPassword\n");
    if (state != S_WAIT_DBKEY) {
        fprintf(stderr, "npl: not waiting for a password\n");
    } else {
        state = S_SAVING;
        pending_host_id = 0;
        while (pending_host_id == 0) pending_host_id = (uint32_t)((rand() ^ (now_ms() << 7)) & 0x7fffffff);
        write_record(password);
        status(PROV_UNAUTHORIZED, L_ACTIVATING, 8, -1);
        status(PROV_UNAUTHORIZED, L_ACTIVATING, 9, -1);
        event(EV_PROVISIONED, "", -1);
        status(PROV_AUTHORIZED, L_RUNNING, 0, S_RUNNING);
    }
    pthread_mutex_unlock(&lock);
}

int StartVpn(void)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: StartVpn\n");
    int running = state == S_RUNNING;
    if (running) {
        vpn(TUN_STARTING, 0, -1);
        vpn(TUN_RUNNING, 0, 1);
        if (bypass) bypass_answer();
    } else {
        vpn(TUN_STOPED, TUN_INVALID_PARAM, 0);
    }
    pthread_mutex_unlock(&lock);
    return running ? 0 : TUN_INVALID_PARAM;
}

void StopVpn(void)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: StopVpn\n");
    vpn(TUN_STOPING, 0, -1);
    vpn(TUN_STOPED, 0, 0);
    pthread_mutex_unlock(&lock);
}

uint32_t GetHostId(void)
{
    pthread_mutex_lock(&lock);
    uint32_t id = running_host_id;
    fprintf(stderr, "npl: GetHostId -> %u\n", id);
    pthread_mutex_unlock(&lock);
    return id;
}

void ToggleRemoteDNS(int enabled)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: ToggleRemoteDNS %d\n", enabled);
    pthread_mutex_unlock(&lock);
}

void ToggleProxyLocalSubnet(int enabled)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: ToggleProxyLocalSubnet %d\n", enabled);
    pthread_mutex_unlock(&lock);
}

void ToggleByPassQuicL1(uint32_t hostid, int enabled)
{
    pthread_mutex_lock(&lock);
    fprintf(stderr, "npl: ToggleByPassQuicL1 %u %d\n", hostid, enabled);
    bypass = enabled;
    if (vpn_running) bypass_answer();
    pthread_mutex_unlock(&lock);
}
