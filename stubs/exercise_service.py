#!/usr/bin/env python3
"""Replacement for the exercise service (the maker's server behind Common.apiUrl), on 127.0.0.1.

Takes POST /ews_spinner_hand_eye/application with the form that SceneMain.btnStart_Click sends
(method, log, userId, token). addExercise with a userId and a token records the exercise and
answers {"status": true}; anything else answers {"status": false, "message": ...}.
Usage: python3 stubs/exercise_service.py [port]   (default 8765, as in src/App.config)
"""
import json
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

exercises = []


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/ews_spinner_hand_eye/application":
            return self.answer(404, {"status": False, "message": f"no such path: {self.path}"})
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in parse_qs(body).items()}
        if form.get("method") != "addExercise":
            return self.answer(200, {"status": False, "message": f"unknown method: {form.get('method')}"})
        if not form.get("userId") or not form.get("token"):
            return self.answer(200, {"status": False, "message": "userId and token are required"})
        exercise = {"userId": form["userId"], "log": form.get("log", ""), "time": time.strftime("%Y-%m-%d %H:%M:%S")}
        exercises.append(exercise)
        print("exercise recorded:", json.dumps(exercise, ensure_ascii=False), flush=True)
        self.answer(200, {"status": True})

    def answer(self, code, reply):
        data = json.dumps(reply, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print(f"exercise service replacement on http://127.0.0.1:{port}/", flush=True)
    server.serve_forever()
