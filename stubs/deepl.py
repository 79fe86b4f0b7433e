#!/usr/bin/python3
# Stand-in for the DeepL JSON-RPC server, handing on to langdetect and Apertium.
import json
import subprocess
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

from langdetect import DetectorFactory, LangDetectException, detect_langs

DetectorFactory.seed = 0
MODES = {("EN", "ES"): "eng-spa", ("ES", "EN"): "spa-eng"}


def detect(text):
    try:
        langs = detect_langs(text)
    except LangDetectException:
        langs = []
    return (langs[0].lang.upper() if langs else ""), len(langs) == 1


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        call = json.loads(self.rfile.read(int(self.headers["Content-Length"])))
        params = call["params"]
        if call["method"] == "LMT_split_into_sentences":
            lang, confident = detect(params["texts"][0])
            result = {"lang": lang, "lang_is_confident": confident}
        else:
            text = params["jobs"][0]["raw_en_sentence"]
            source = detect(text)[0]
            mode = MODES.get((source, params["lang"]["target_lang"]))
            if not mode:
                return self.send_error(400)
            out = subprocess.check_output(["apertium", "-u", mode], input=text, text=True).strip()
            result = {"source_lang": source, "translations": [{"beams": [{"postprocessed_sentence": out}]}]}
        body = json.dumps({"jsonrpc": "2.0", "result": result, "id": call["id"]}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(("localhost", int(sys.argv[1])), Handler)
print(server.server_port, flush=True)
server.serve_forever()
