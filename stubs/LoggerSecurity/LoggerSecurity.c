/*
 * Stand-in for the native LoggerSecurity.dll (class CmjHandShake), which can't be had here.
 * It does the stateless challenge/response handshake that LoggerSecurityWrapper calls, with a
 * keyed hash written below: it claims no security, it only makes every check real, so that a
 * byte changed anywhere in transit makes the next check fail. Mono maps the decorated entry
 * points onto these names (Elnerex.CheckUpdate.Client.dll.config beside this file).
 *
 * Sizes: original message 38 characters plus NUL; client challenge 88 bytes = nonce (18) |
 * sealed message (38) | tag (32); server response 39 bytes; server challenge 160 bytes =
 * nonce (72) | ticket (88) bound to the message; client response 104 bytes = that nonce (72) |
 * proof (32) over the message and the whole server challenge.
 */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define MESSAGE_LEN 38
#define CHALLENGE_NONCE_LEN 18
#define TAG_LEN 32
#define SERVER_RESPONSE_LEN 39
#define SERVER_NONCE_LEN 72
#define SERVER_CHALLENGE_LEN 160
#define PROOF_LEN 32

static const char key[] = "CmjHandShake stand-in key";

/* Keyed hash: FNV-1a over the key, a label and two inputs, one 64-bit lane per 8 output bytes,
   each lane finished with the splitmix64 mixer. */
static void keyed_hash(char label, const unsigned char *a, size_t alen, const unsigned char *b,
                       size_t blen, unsigned char *out, size_t outlen)
{
    size_t lane, i;
    for (lane = 0; lane * 8 < outlen; lane++) {
        uint64_t h = 0xcbf29ce484222325ULL ^ ((uint64_t)lane << 8 | (unsigned char)label);
        for (i = 0; i < sizeof key - 1; i++)
            h = (h ^ (unsigned char)key[i]) * 0x100000001b3ULL;
        for (i = 0; i < alen; i++)
            h = (h ^ a[i]) * 0x100000001b3ULL;
        for (i = 0; i < blen; i++)
            h = (h ^ b[i]) * 0x100000001b3ULL;
        h = (h ^ (h >> 30)) * 0xbf58476d1ce4e5b9ULL;
        h = (h ^ (h >> 27)) * 0x94d049bb133111ebULL;
        h ^= h >> 31;
        for (i = 0; i < 8 && lane * 8 + i < outlen; i++)
            out[lane * 8 + i] = (unsigned char)(h >> (8 * i));
    }
}

static void random_bytes(unsigned char *out, size_t len)
{
    FILE *f = fopen("/dev/urandom", "rb");
    if (f == NULL || fread(out, 1, len, f) != len)
        perror("LoggerSecurity stand-in: /dev/urandom");
    if (f != NULL)
        fclose(f);
}

static int equal(const unsigned char *a, const unsigned char *b, size_t len)
{
    unsigned char diff = 0;
    while (len--)
        diff |= a[len] ^ b[len];
    return diff == 0;
}

/* The message as the caller's string holds it, zero-padded to its fixed length. */
static void read_message(const char *originalMessage, unsigned char *message)
{
    size_t len = strnlen(originalMessage, MESSAGE_LEN);
    memset(message, 0, MESSAGE_LEN);
    memcpy(message, originalMessage, len);
}

/* Seals or unseals the message: XOR with a keystream drawn from the client challenge's nonce. */
static void seal(const unsigned char *nonce, const unsigned char *in, unsigned char *out)
{
    unsigned char keystream[MESSAGE_LEN];
    int i;

    keyed_hash('E', nonce, CHALLENGE_NONCE_LEN, NULL, 0, keystream, MESSAGE_LEN);
    for (i = 0; i < MESSAGE_LEN; i++)
        out[i] = in[i] ^ keystream[i];
}

/* Writes the ticket of a server challenge, binding its nonce to the message. */
static void write_ticket(const unsigned char *message, unsigned char *serverChallenge)
{
    keyed_hash('C', message, MESSAGE_LEN, serverChallenge, SERVER_NONCE_LEN,
               serverChallenge + SERVER_NONCE_LEN, SERVER_CHALLENGE_LEN - SERVER_NONCE_LEN);
}

void GetClientChallengeMessage(char *originalMessage, unsigned char *clientChallenge)
{
    static const char hex[] = "0123456789ABCDEF";
    unsigned char fresh[MESSAGE_LEN / 2];
    unsigned char *nonce = clientChallenge, *sealed = nonce + CHALLENGE_NONCE_LEN;
    int i;

    random_bytes(fresh, sizeof fresh);
    for (i = 0; i < MESSAGE_LEN; i++)
        originalMessage[i] = hex[(fresh[i / 2] >> (i % 2 ? 0 : 4)) & 15];
    originalMessage[MESSAGE_LEN] = '\0';

    random_bytes(nonce, CHALLENGE_NONCE_LEN);
    seal(nonce, (const unsigned char *)originalMessage, sealed);
    keyed_hash('M', clientChallenge, CHALLENGE_NONCE_LEN + MESSAGE_LEN, NULL, 0,
               sealed + MESSAGE_LEN, TAG_LEN);
}

bool ServerProcessClientRequestStateLess(const unsigned char *clientChallenge, unsigned char *serverResponse,
                                         unsigned char *serverChallenge, char *originalMessage)
{
    unsigned char tag[TAG_LEN], message[MESSAGE_LEN];
    const unsigned char *sealed = clientChallenge + CHALLENGE_NONCE_LEN;

    memset(serverResponse, 0, SERVER_RESPONSE_LEN);
    memset(serverChallenge, 0, SERVER_CHALLENGE_LEN);
    originalMessage[0] = '\0';
    keyed_hash('M', clientChallenge, CHALLENGE_NONCE_LEN + MESSAGE_LEN, NULL, 0, tag, TAG_LEN);
    if (!equal(tag, sealed + MESSAGE_LEN, TAG_LEN))
        return 0;

    seal(clientChallenge, sealed, message);
    memcpy(originalMessage, message, MESSAGE_LEN);
    originalMessage[MESSAGE_LEN] = '\0';

    keyed_hash('R', message, MESSAGE_LEN, NULL, 0, serverResponse, SERVER_RESPONSE_LEN);
    random_bytes(serverChallenge, SERVER_NONCE_LEN);
    write_ticket(message, serverChallenge);
    return 1;
}

bool ClientProcessServerResponseStateLess(const char *originalMessage, const unsigned char *serverResponse,
                                          const unsigned char *serverChallenge, unsigned char *clientResponse)
{
    unsigned char message[MESSAGE_LEN], expected[SERVER_CHALLENGE_LEN];

    read_message(originalMessage, message);
    keyed_hash('R', message, MESSAGE_LEN, NULL, 0, expected, SERVER_RESPONSE_LEN);
    if (!equal(expected, serverResponse, SERVER_RESPONSE_LEN))
        return 0;
    memcpy(expected, serverChallenge, SERVER_NONCE_LEN);
    write_ticket(message, expected);
    if (!equal(expected, serverChallenge, SERVER_CHALLENGE_LEN))
        return 0;

    memcpy(clientResponse, serverChallenge, SERVER_NONCE_LEN);
    keyed_hash('A', message, MESSAGE_LEN, serverChallenge, SERVER_CHALLENGE_LEN,
               clientResponse + SERVER_NONCE_LEN, PROOF_LEN);
    return 1;
}

bool AuthenticateClientStateLess(const char *originalMessage, const unsigned char *clientResponse)
{
    unsigned char message[MESSAGE_LEN], serverChallenge[SERVER_CHALLENGE_LEN], proof[PROOF_LEN];

    read_message(originalMessage, message);
    /* The ticket that this library issued for this message and nonce, rebuilt statelessly. */
    memcpy(serverChallenge, clientResponse, SERVER_NONCE_LEN);
    write_ticket(message, serverChallenge);
    keyed_hash('A', message, MESSAGE_LEN, serverChallenge, SERVER_CHALLENGE_LEN, proof, PROOF_LEN);
    return equal(proof, clientResponse + SERVER_NONCE_LEN, PROOF_LEN);
}
