<tr id="ctl04_TodouhukenRow"><td><strong>•ŸˆäŒ§</strong><ul></ul></td></tr>
