#!/usr/bin/env python3
"""Stand-in for the lottery data server, which is not to be had; not the real server.
Answers every request of Socket.HaoYunLaiApi from its own computation: a draw every period seconds,
whose stage and numbers come from the clock and the lottery, the history, the planners and their plans,
and two adverts with their pages.
    python3 stubs/server.py [--port P] [--period SECONDS]      (bound to 127.0.0.1)"""
import argparse, json, math, random, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

LOTTERIES = [("202", "吉林快三", "k3"), ("203", "北京快三", "k3"), ("213", "韩国快三", "k3"),
             ("6", "老腾讯分分彩", "ssc"), ("104", "分分急速赛车", "pk10"), ("107", "德国pk10", "pk10"),
             ("108", "意大利pk10", "pk10")]
KIND = {lid: kind for lid, name, kind in LOTTERIES}
VALUES = {"k3": [str(n) for n in range(1, 7)], "ssc": [str(n) for n in range(10)],
          "pk10": ["%02d" % n for n in range(1, 11)]}
PLANNERS = [("金牌计划", [1, 2, 3]), ("稳赢计划", [2, 3, 5]), ("精准计划", [1, 3])]
period = 60


def draw(lid, stage):
    """Numbers of one stage: three dice, five digits, or the ten cars in drawn order."""
    r, values = random.Random("%s-%d" % (lid, stage)), VALUES[KIND[lid]]
    if KIND[lid] == "pk10":
        return r.sample(values, len(values))
    return [r.choice(values) for _ in range(3 if KIND[lid] == "k3" else 5)]


def plan(lid, planner, count, newest):
    """Rounds of count stages: at each round's start half the values are picked for the first
    position from the planner and the draw before; a round is hit when one of its draws has one."""
    values, lines = VALUES[KIND[lid]], []
    start = newest + 1 - (newest + 1) % count
    for first in range(start - 5 * count, start + 1, count):
        pick = sorted(random.Random("%s-%d-%d-%s" % (planner, count, first, draw(lid, first - 1)))
                      .sample(values, len(values) // 2))
        hits = [s for s in range(first, min(first + count, newest + 1)) if draw(lid, s)[0] in pick]
        state = "%d期中" % hits[0] if hits else "挂" if first + count <= newest + 1 else "等开"
        lines.append("%d-%d期 第一位【%s】 %s" % (first, first + count - 1, " ".join(pick), state))
    return "\r\n".join(lines)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        lid, now = query.get("lotteryId"), time.time()
        newest = int(now // period)
        if url.path == "/lottery":
            body = [{"lotteryId": i, "name": n} for i, n, k in LOTTERIES]
        elif url.path == "/planner":
            body = [{"lotteryId": i, "lotteryData": {"planer": [{"name": n, "phasecount": c}
                                                               for n, c in PLANNERS[x % 3:] + PLANNERS[:x % 3]]}}
                    for x, (i, n, k) in enumerate(LOTTERIES)]
        elif url.path == "/softad":
            host = "http://%s/ad/" % self.headers["Host"]
            body = [{"imgpath": host}, {"imgpath": host + "side.html"}]
        elif url.path.startswith("/ad/") and url.path.endswith(".html"):
            page = "<html><head><meta charset='utf-8'></head><body><h3>好运来计划软件</h3>%s 第%d期</body></html>"
            return self.send(page % (url.path[4:-5], newest), "text/html")
        elif lid not in KIND:
            return self.send_error(404)
        elif url.path == "/newplay":
            planner = query.get("planner", "")
            count = max(int(query.get("phasecount") or 1), 1)
            body = {"stage": str(newest), "num": draw(lid, newest), "plan": plan(lid, planner, count, newest),
                    "lefttime": math.ceil((newest + 1) * period - now)}
        elif url.path == "/history":
            body = [{"stage": str(s), "num": draw(lid, s)} for s in range(newest, newest - 20, -1)]
        else:
            return self.send_error(404)
        self.send(json.dumps(body, ensure_ascii=False), "application/json")

    def send(self, text, kind):
        data = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8018)
    parser.add_argument("--period", type=float, default=period)
    args = parser.parse_args()
    period = args.period
    ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
