<tr id="ctl04_TodouhukenRow"><td><strong>•Ÿ“‡Œ§</strong><ul></ul></td></tr>
